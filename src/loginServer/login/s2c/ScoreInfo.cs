using System;
using ProtoBuf;
using System.ComponentModel;
namespace loginServer.login.s2c {
  [Serializable, ProtoContract(Name = @"ScoreInfo")]
  public class ScoreInfo : IExtensible
{
    private long _score;
    private long _present;
    private int _memberOrder;
    private long _insureScore;
    private IExtension extensionObject;

    /// <summary>
    /// Worked case: a score of 300 is a tag byte followed by a two-byte varint, three bytes in all,
    /// while a score of 0 costs nothing.
    /// </summary>
    [DefaultValue(default(long))]
    [ProtoMember(1, IsRequired = false, Name=@"score", DataFormat = DataFormat.TwosComplement)]
    public long score
    {
      get { return _score; }
      set { _score = value; }
    }
    [DefaultValue(default(long))]
    [ProtoMember(2, IsRequired = false, Name=@"present", DataFormat = DataFormat.TwosComplement)]
    public long present
    {
      get { return _present; }
      set { _present = value; }
    }
    [DefaultValue(default(int))]
    [ProtoMember(3, IsRequired = false, Name=@"memberOrder", DataFormat = DataFormat.TwosComplement)]
    public int memberOrder
    {
      get { return _memberOrder; }
      set { _memberOrder = value; }
    }
    [DefaultValue(default(long))]
    [ProtoMember(4, IsRequired = false, Name=@"insureScore", DataFormat = DataFormat.TwosComplement)]
    public long insureScore
    {
      get { return _insureScore; }
      set { _insureScore = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
    
}
