/*
 * Holds a login request that identifies the user by a session string, alongside machineID,
 * behaviorFlags and pageTableCount; all four fields are required. Its type name matches the reply
 * in gameServer.login.s2c, so code that uses both needs the namespace to tell them apart.
 */
using System;
using ProtoBuf;

namespace gameServer.login.c2s
{
    [Serializable, ProtoContract(Name=@"Login")]
    public class Login : IExtensible
    {
        /// <summary>
        /// Strings are written length-prefixed in UTF-8, so a 32-character ASCII session costs 34
        /// bytes: one key byte, one length byte and the text.
        /// </summary>
        private string _session;
        [ProtoMember(1, IsRequired = true, Name=@"session", DataFormat = DataFormat.Default)]
        public string session
        {
            get { return _session; }
            set { _session = value; }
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
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
