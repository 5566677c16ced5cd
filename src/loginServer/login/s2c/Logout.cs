using System;
using ProtoBuf;
namespace loginServer.login.s2c {
  [Serializable, ProtoContract(Name = @"Logout")]
  public class Logout : IExtensible
{
    /// <summary>
    /// A new instance already holds 0, the sole member; because code is required, it is written as
    /// tag 1 with value 0 rather than omitted.
    /// </summary>
    private Logout.RetCode _code;
    private IExtension extensionObject;

    [global::ProtoBuf.ProtoContract(Name = @"RetCode")]
    public enum RetCode
    {
            
      [ProtoEnum(Name = @"RC_ACCOUNT_LOGIN_SOMEWHERE", Value = 0)]
      RC_ACCOUNT_LOGIN_SOMEWHERE = 0
    }
  

    [ProtoMember(1, IsRequired = true, Name=@"code", DataFormat = DataFormat.TwosComplement)]
    public Logout.RetCode code
    {
      get { return _code; }
      set { _code = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
    
}
