/*
 * Holds a login request keyed by a numeric userID rather than the session string the c2s Login
 * uses, with the same machineID, behaviorFlags and pageTableCount fields plus an optional
 * androidType. Members 1 to 4 are required; androidType is written only when nonzero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace gameServer.login.c2s
{
    [Serializable, ProtoContract(Name=@"AndroidLogin")]
    public class AndroidLogin : IExtensible
    {
        /// <summary>
        /// A long encoded as a plain varint: IDs up to 127 take one byte after the key, while any
        /// negative value takes ten.
        /// </summary>
        private long _userID;
        [ProtoMember(1, IsRequired = true, Name=@"userID", DataFormat = DataFormat.TwosComplement)]
        public long userID
        {
            get { return _userID; }
            set { _userID = value; }
        }
        private string _machineID;
        [ProtoMember(2, IsRequired = true, Name=@"machineID", DataFormat = DataFormat.Default)]
        public string machineID
        {
            get { return _machineID; }
            set { _machineID = value; }
        }
        private int _behaviorFlags;
        [ProtoMember(3, IsRequired = true, Name=@"behaviorFlags", DataFormat = DataFormat.TwosComplement)]
        public int behaviorFlags
        {
            get { return _behaviorFlags; }
            set { _behaviorFlags = value; }
        }
        private int _pageTableCount;
        [ProtoMember(4, IsRequired = true, Name=@"pageTableCount", DataFormat = DataFormat.TwosComplement)]
        public int pageTableCount
        {
            get { return _pageTableCount; }
            set { _pageTableCount = value; }
        }
        /// <summary>
        /// Defaults to 0 on both sides, so a sender leaving it at 0 and a receiver seeing no field
        /// 5 agree on the value.
        /// </summary>
        private int _androidType = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(5, IsRequired = false, Name=@"androidType", DataFormat = DataFormat.TwosComplement)]
        public int androidType
        {
            get { return _androidType; }
            set { _androidType = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
