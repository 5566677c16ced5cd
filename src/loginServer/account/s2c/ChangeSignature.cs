/*
 * Server reply to a signature change that carries only a required RetCode, with no message text;
 * failures are split into too long and sensitive word found.
 */
using System;
using ProtoBuf;

namespace loginServer.account.s2c
{
  [Serializable, ProtoContract(Name=@"ChangeSignature")]
  public class ChangeSignature : IExtensible
  {
    /// <summary>
    /// Zero on construction, which is no RetCode member; set it before sending.
    /// </summary>
    private RetCode _code;
    [ProtoMember(1, IsRequired = true, Name=@"code", DataFormat = DataFormat.TwosComplement)]
    public RetCode code
    {
      get { return _code; }
      set { _code = value; }
    }
    /// <summary>
    /// There is no catch-all error code here, so only these three outcomes can be reported.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RetCode")]
    public enum RetCode
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_OK", Value=1)]
      RC_OK = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_TOO_LONG", Value=2)]
      RC_TOO_LONG = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_SENSITIVE_WORD_FOUND", Value=3)]
      RC_SENSITIVE_WORD_FOUND = 3
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
