/*
 * Describes one protobuf-net entry in GetVipScoreAwardInfo's list: five optional varint integers
 * numbered 1 to 5, plus an extension store for fields this class does not declare.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace gameServer.exchange.s2c
{
    [Serializable, ProtoContract(Name = @"VipAwardInfo")]
 public partial class VipAwardInfo : IExtensible
  {

    private int _memberOrder;
    /// <summary>
    /// DefaultValue 0 with IsRequired false means a zero is left off the wire and a missing field
    /// reads back as 0, so a reader cannot tell zero from absent; the same holds for the four
    /// fields below.
    /// </summary>
    [DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name = @"memberOrder", DataFormat = DataFormat.TwosComplement)]
    public int memberOrder
    {
      get { return this._memberOrder; }
      set { this._memberOrder = value; }
    }

    private int _maxNum;
    [DefaultValue(default(int))]
    [ProtoMember(2, IsRequired = false, Name = @"maxNum", DataFormat = DataFormat.TwosComplement)]
    public int maxNum
    {
      get { return this._maxNum; }
      set { this._maxNum = value; }
    }

    private int _usedNum;
    [DefaultValue(default(int))]
    [ProtoMember(3, IsRequired = false, Name = @"usedNum", DataFormat = DataFormat.TwosComplement)]
    public int usedNum
    {
      get { return this._usedNum; }
      set { this._usedNum = value; }
    }

    private int _userMaxScore;
    [DefaultValue(default(int))]
    [ProtoMember(4, IsRequired = false, Name = @"userMaxScore", DataFormat = DataFormat.TwosComplement)]
    public int userMaxScore
    {
      get { return this._userMaxScore; }
      set { this._userMaxScore = value; }
    }

    private int _maxAwardScore;
    [DefaultValue(default(int))]
    [ProtoMember(5, IsRequired = false, Name = @"maxAwardScore", DataFormat = DataFormat.TwosComplement)]
    public int maxAwardScore
    {
      get { return this._maxAwardScore; }
      set { this._maxAwardScore = value; }
    }



    /// <summary>
    /// Created only when protobuf-net asks with createIfMissing true; it holds undeclared fields so
    /// they are written back out unchanged.
    /// </summary>
    IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
  }
}
