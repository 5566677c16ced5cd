/*
 * Server reply to a nickname check that carries only a required RetCode: OK, already used, or a
 * sensitive word found.
 */
using System;
using ProtoBuf;

namespace loginServer.account.s2c
{
  [Serializable, ProtoContract(Name=@"CheckNickname")]
  public class CheckNickname : IExtensible
  {
    /// <summary>
    /// 0 on a new instance, matching no member; set it before sending.
    /// </summary>
    private RetCode _code;
    [ProtoMember(1, IsRequired = true, Name=@"code", DataFormat = DataFormat.TwosComplement)]
    public RetCode code
    {
      get { return _code; }
      set { _code = value; }
    }
    [global::ProtoBuf.ProtoContract(Name=@"RetCode")]
    public enum RetCode
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_OK", Value=1)]
      RC_OK = 1,
            
      /// <summary>
      /// These codes overlap in meaning with ChangeNickname's codes 4 and 6 but use 2 and 3, so map
      /// them by name, not by value.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"RC_NICKNAME_ALREADY_USED", Value=2)]
      RC_NICKNAME_ALREADY_USED = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_SENSITIVE_WORD_FOUND", Value=3)]
      RC_SENSITIVE_WORD_FOUND = 3
    }
    
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
