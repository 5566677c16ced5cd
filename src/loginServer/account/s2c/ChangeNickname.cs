/*
 * Server reply to a nickname change: a required RetCode naming the outcome and an optional msg
 * string that is omitted from the wire when empty.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace loginServer.account.s2c
{
  [Serializable, ProtoContract(Name=@"ChangeNickname")]
  public class ChangeNickname : IExtensible
  {
    /// <summary>
    /// Zero on construction, which matches no RetCode, so every reply must set it.
    /// </summary>
    private RetCode _code;
    [ProtoMember(1, IsRequired = true, Name=@"code", DataFormat = DataFormat.TwosComplement)]
    public RetCode code
    {
      get { return _code; }
      set { _code = value; }
    }
    /// <summary>
    /// Initializer and DefaultValue agree on "", so an unset msg costs no bytes and a missing field
    /// 2 deserializes as empty.
    /// </summary>
    private string _msg = "";
    [DefaultValue("")]
    [ProtoMember(2, IsRequired = false, Name=@"msg", DataFormat = DataFormat.Default)]
    public string msg
    {
      get { return _msg; }
      set { _msg = value; }
    }
    /// <summary>
    /// Codes 2 to 7 each name one rejected case, from being still in a game through a nickname
    /// identical to the current one, and RC_OTHER (8) covers anything else; the values travel as
    /// numbers, so renumbering changes what the other side reads.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RetCode")]
    public enum RetCode
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_OK", Value=1)]
      RC_OK = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_STILL_IN_GAME", Value=2)]
      RC_STILL_IN_GAME = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_INVALID_NICKNAME_LEN", Value=3)]
      RC_INVALID_NICKNAME_LEN = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_NICKNAME_ALREADY_USED", Value=4)]
      RC_NICKNAME_ALREADY_USED = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_NOT_ENOUGH_SCORE", Value=5)]
      RC_NOT_ENOUGH_SCORE = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_SENSITIVE_WORD_FOUND", Value=6)]
      RC_SENSITIVE_WORD_FOUND = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_SAME_NICKNAME", Value=7)]
      RC_SAME_NICKNAME = 7,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_OTHER", Value=8)]
      RC_OTHER = 8
    }
    
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
