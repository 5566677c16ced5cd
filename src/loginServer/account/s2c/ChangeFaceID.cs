/*
 * Server reply to a face ID change: a required RetCode that says whether it worked and an optional
 * msg string for extra text.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace loginServer.account.s2c
{
  [Serializable, ProtoContract(Name=@"ChangeFaceID")]
  public class ChangeFaceID : IExtensible
  {
    /// <summary>
    /// Zero after construction, which matches neither RC_OK nor RC_ERROR; set it before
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
    /// Because "" is both the starting value and the DefaultValue, an unset msg costs no bytes and
    /// a reply without field 2 deserializes as empty.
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
