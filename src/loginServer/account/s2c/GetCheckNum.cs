/*
 * Server reply for a check number request: a required RetCode with OK or a general error, plus an
 * optional msg string that is dropped from the wire when empty.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace loginServer.account.s2c
{
  [Serializable, ProtoContract(Name=@"GetCheckNum")]
  public class GetCheckNum : IExtensible
  {
    /// <summary>
    /// A fresh reply holds 0, which is not a RetCode member, so code must be set before
    /// serializing.
    /// </summary>
    private RetCode _code;
    [ProtoMember(1, IsRequired = true, Name=@"code", DataFormat = DataFormat.TwosComplement)]
    public RetCode code
    {
      get { return _code; }
      set { _code = value; }
    }
    /// <summary>
    /// Starting value and DefaultValue are both "", so an empty msg is not written and an absent
    /// field reads back as empty.
    /// </summary>
    private string _msg = "";
    [DefaultValue("")]
    [ProtoMember(2, IsRequired = false, Name=@"msg", DataFormat = DataFormat.Default)]
    public string msg
    {
      get { return _msg; }
      set { _msg = value; }
    }
    [global::ProtoBuf.ProtoContract(Name=@"RetCode")]
    public enum RetCode
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_OK", Value=1)]
      RC_OK = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_ERROR", Value=2)]
      RC_ERROR = 2
    }
    
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
