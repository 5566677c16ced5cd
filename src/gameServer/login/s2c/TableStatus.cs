/*
 * Reports the state of one table: its ID, whether it is locked, whether it has started and its
 * sitCount. TableStatusList groups these into one message.
 */
using System;
using ProtoBuf;

namespace gameServer.login.s2c
{
    [Serializable, ProtoContract(Name=@"TableStatus")]
    public class TableStatus : IExtensible
    {
        private uint _tableID;
        [ProtoMember(1, IsRequired = true, Name=@"tableID", DataFormat = DataFormat.TwosComplement)]
        public uint tableID
        {
            get { return _tableID; }
            set { _tableID = value; }
        }
        /// <summary>
        /// bools use DataFormat.Default, which writes a varint of 0 or 1; since the field is
        /// required, false is written too, as key 0x10 then 0x00.
        /// </summary>
        private bool _isLocked;
        [ProtoMember(2, IsRequired = true, Name=@"isLocked", DataFormat = DataFormat.Default)]
        public bool isLocked
        {
            get { return _isLocked; }
            set { _isLocked = value; }
        }
        private bool _isStarted;
        [ProtoMember(3, IsRequired = true, Name=@"isStarted", DataFormat = DataFormat.Default)]
        public bool isStarted
        {
            get { return _isStarted; }
            set { _isStarted = value; }
        }
        /// <summary>
        /// Unsigned, so a count can never be negative here.
        /// </summary>
        private uint _sitCount;
        [ProtoMember(4, IsRequired = true, Name=@"sitCount", DataFormat = DataFormat.TwosComplement)]
        public uint sitCount
        {
            get { return _sitCount; }
            set { _sitCount = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
