/*
 * Acknowledges a logout with one required return code whose enum has only RC_OK.
 */
using System;
using ProtoBuf;

namespace gameServer.login.s2c
{
    [Serializable, ProtoContract(Name=@"Logout")]
    public class Logout : IExtensible
    {
        private Logout.RetCode _code;
        [ProtoMember(1, IsRequired = true, Name=@"code", DataFormat = DataFormat.TwosComplement)]
        public Logout.RetCode code
        {
            get { return _code; }
            set { _code = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        
            [ProtoContract(Name=@"RetCode")]
            public enum RetCode
            {
                
                /// <summary>
                /// Being required, the code is written even at RC_OK, so an encoded reply is the
                /// two bytes 0x08 0x00 plus any retained extension data.
                /// </summary>
                [ProtoEnum(Name=@"RC_OK", Value=0)]
                RC_OK = 0
            }
            
    }
    
}
