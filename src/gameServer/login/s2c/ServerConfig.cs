/*
 * Carries four required unsigned values: tableCount, chairCount, serverType and serverRule.
 */
using System;
using ProtoBuf;

namespace gameServer.login.s2c
{
    [Serializable, ProtoContract(Name=@"ServerConfig")]
    public class ServerConfig : IExtensible
    {
        /// <summary>
        /// uint members use TwosComplement, which for unsigned types is a plain varint; a
        /// tableCount of 100 costs one byte after the key and 300 costs two (0xAC 0x02).
        /// </summary>
        private uint _tableCount;
        [ProtoMember(1, IsRequired = true, Name=@"tableCount", DataFormat = DataFormat.TwosComplement)]
        public uint tableCount
        {
            get { return _tableCount; }
            set { _tableCount = value; }
        }
        private uint _chairCount;
        [ProtoMember(2, IsRequired = true, Name=@"chairCount", DataFormat = DataFormat.TwosComplement)]
        public uint chairCount
        {
            get { return _chairCount; }
            set { _chairCount = value; }
        }
        private uint _serverType;
        [ProtoMember(3, IsRequired = true, Name=@"serverType", DataFormat = DataFormat.TwosComplement)]
        public uint serverType
        {
            get { return _serverType; }
            set { _serverType = value; }
        }
        /// <summary>
        /// serverRule is carried as a raw uint; its bits are not interpreted here.
        /// </summary>
        private uint _serverRule;
        [ProtoMember(4, IsRequired = true, Name=@"serverRule", DataFormat = DataFormat.TwosComplement)]
        public uint serverRule
        {
            get { return _serverRule; }
            set { _serverRule = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
