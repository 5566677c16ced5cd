/*
 * Server reply to a gender change that carries only a required RetCode; besides OK and a general
 * error it has a separate number-error code.
 */
using System;
using ProtoBuf;

namespace loginServer.account.s2c
{
  [Serializable, ProtoContract(Name=@"ChangeGender")]
  public class ChangeGender : IExtensible
  {
    /// <summary>
    /// Defaults to 0, which is no RetCode member; assign a value before serializing.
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
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_NUMBER_ERROR", Value=2)]
      RC_NUMBER_ERROR = 2,
            
      /// <summary>
      /// RC_ERROR is 3 here but 2 in several sibling replies, so result codes can't be compared
      /// across message types by number.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"RC_ERROR", Value=3)]
      RC_ERROR = 3
    }
    
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
