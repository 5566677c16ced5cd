/*
 * Reports the outcome of a login as a required LoginRetCode plus an optional text message that is
 * left out when empty.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace gameServer.login.s2c
{
    [Serializable, ProtoContract(Name=@"Login")]
    public class Login : IExtensible
    {
        /// <summary>
        /// No initializer, so a fresh instance holds zero cast to LoginRetCode until set; being
        /// required, it is still written.
        /// </summary>
        private LoginRetCode _code;
        [ProtoMember(1, IsRequired = true, Name=@"code", DataFormat = DataFormat.TwosComplement)]
        public LoginRetCode code
        {
            get { return _code; }
            set { _code = value; }
        }
        private string _msg = "";
        [DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name=@"msg", DataFormat = DataFormat.Default)]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
