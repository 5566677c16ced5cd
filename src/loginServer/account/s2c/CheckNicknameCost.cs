/*
 * Server reply pairing a required RetCode with a required integer costScore; because both are
 * required, both are always written, even when zero.
 */
using System;
using ProtoBuf;

namespace loginServer.account.s2c
{
  [Serializable, ProtoContract(Name=@"CheckNicknameCost")]
  public class CheckNicknameCost : IExtensible
  {
    private RetCode _code;
    [ProtoMember(1, IsRequired = true, Name=@"code", DataFormat = DataFormat.TwosComplement)]
    public RetCode code
    {
      get { return _code; }
      set { _code = value; }
    }
    /// <summary>
    /// Required, so a cost of 0 is still sent as field 2 instead of being omitted.
    /// </summary>
    private int _costScore;
    [ProtoMember(2, IsRequired = true, Name=@"costScore", DataFormat = DataFormat.TwosComplement)]
    public int costScore
    {
      get { return _costScore; }
      set { _costScore = value; }
    }
    /// <summary>
    /// Only two results exist, OK (1) and RC_COST_SCORE (2); a new instance holds 0, which is
    /// neither, so code must be assigned.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RetCode")]
    public enum RetCode
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_OK", Value=1)]
      RC_OK = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_COST_SCORE", Value=2)]
      RC_COST_SCORE = 2
    }
    
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
