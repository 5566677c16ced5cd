using System;
using ProtoBuf;
using System.ComponentModel;
namespace loginServer.login.s2c {
  [Serializable, ProtoContract(Name = @"Login")]
  public class Login : IExtensible
{
    /// <summary>
    /// Starts at 0, which is RC_OK, so an unset code reads as success.
    /// </summary>
    private Login.RetCode _code;
    private string _msg = @"";
    private LoginSuccess _data;
    private IExtension extensionObject;

    /// <summary>
    /// The ProtoEnum values equal the C# values, so each code goes over the wire as its number; for
    /// example, RC_IP_BANNED is sent as 4.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RetCode")]
    public enum RetCode
    {
            
      [ProtoEnum(Name = @"RC_OK", Value = 0)]
      RC_OK = 0,
            
      [ProtoEnum(Name = @"RC_INVALID_SESSION", Value = 1)]
      RC_INVALID_SESSION = 1,
            
      [ProtoEnum(Name = @"RC_INTERAL_DB_ERROR", Value = 2)]
      RC_INTERAL_DB_ERROR = 2,
            
      [ProtoEnum(Name = @"RC_LOGIN_CLOSED", Value = 3)]
      RC_LOGIN_CLOSED = 3,
            
      [ProtoEnum(Name = @"RC_IP_BANNED", Value = 4)]
      RC_IP_BANNED = 4,
            
      [ProtoEnum(Name = @"RC_MACHINE_BANNED", Value = 5)]
      RC_MACHINE_BANNED = 5,
            
      [ProtoEnum(Name = @"RC_ACCOUNT_NULLITY", Value = 6)]
      RC_ACCOUNT_NULLITY = 6,
            
      [ProtoEnum(Name = @"RC_ACCOUNT_STUNDOWN", Value = 7)]
      RC_ACCOUNT_STUNDOWN = 7,
            
      [ProtoEnum(Name = @"RC_ALREADY_LOGIN", Value = 8)]
      RC_ALREADY_LOGIN = 8,
            
      [ProtoEnum(Name = @"RC_OTHER", Value = 9)]
      RC_OTHER = 9
    }
  

    [ProtoMember(1, IsRequired = true, Name=@"code", DataFormat = DataFormat.TwosComplement)]
    public Login.RetCode code
    {
      get { return _code; }
      set { _code = value; }
    }
    /// <summary>
    /// DefaultValue("") agrees with the empty initializer, so an empty msg is skipped on write and
    /// comes back as empty on read.
    /// </summary>
    [DefaultValue("")]
    [ProtoMember(2, IsRequired = false, Name=@"msg", DataFormat = DataFormat.Default)]
    public string msg
    {
      get { return _msg; }
      set { _msg = value; }
    }
    /// <summary>
    /// data is a nested message under tag 3; leaving it null omits the tag, so a non-OK code can be
    /// sent without a payload.
    /// </summary>
    [DefaultValue(null)]
    [ProtoMember(3, IsRequired = false, Name=@"data", DataFormat = DataFormat.Default)]
    public LoginSuccess data
    {
      get { return _data; }
      set { _data = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
    
}
