using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace tower.c2s
{
	/// <summary>
	/// Sent by the client under the same contract name as elmetia.s2c.UserFire but with no
	/// chairID. Here pathID is tag 3 and there it is 4, so the same bytes map to different fields.
	/// </summary>
	[Serializable, ProtoContract(Name = @"UserFire")]
  public class UserFire : IExtensible
  {
    /// <summary>
    /// Required fields are written even when zero.
    /// </summary>
    private int _emplacementID;
    [ProtoMember(1, IsRequired = true, Name = @"emplacementID", DataFormat = DataFormat.TwosComplement)]
    public int emplacementID
    {
      get { return _emplacementID; }
      set { _emplacementID = value; }
    }
    private int _bulletID;
    [ProtoMember(2, IsRequired = true, Name = @"bulletID", DataFormat = DataFormat.TwosComplement)]
    public int bulletID
    {
      get { return _bulletID; }
      set { _bulletID = value; }
    }
    private int _pathID;
    [ProtoMember(3, IsRequired = true, Name = @"pathID", DataFormat = DataFormat.TwosComplement)]
    public int pathID
    {
      get { return _pathID; }
      set { _pathID = value; }
    }
    private int _bulletMultiple;
    [ProtoMember(4, IsRequired = true, Name = @"bulletMultiple", DataFormat = DataFormat.TwosComplement)]
    public int bulletMultiple
    {
      get { return _bulletMultiple; }
      set { _bulletMultiple = value; }
    }
    private int _lockMonsterID;
    [ProtoMember(5, IsRequired = true, Name = @"lockMonsterID", DataFormat = DataFormat.TwosComplement)]
    public int lockMonsterID
    {
      get { return _lockMonsterID; }
      set { _lockMonsterID = value; }
    }
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
