/*
 * Describes one shot as a protobuf-net message with six required int fields, each held in a
 * private backing field behind a property. All six are written even when zero because IsRequired
 * is set. Unknown tags from a peer are kept in the extension object and written back on
 * re-serialize.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace elmetia.s2c
{
        [Serializable, ProtoContract(Name = @"UserFire")]
  public class UserFire : IExtensible
  {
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
    private int _chairID;
    [ProtoMember(3, IsRequired = true, Name = @"chairID", DataFormat = DataFormat.TwosComplement)]
    public int chairID
    {
      get { return _chairID; }
      set { _chairID = value; }
    }
    /// <summary>
    /// pathID sits at tag 4 here because tag 3 holds chairID, so tags after chairID are shifted by
    /// one.
    /// </summary>
    private int _pathID;
    [ProtoMember(4, IsRequired = true, Name = @"pathID", DataFormat = DataFormat.TwosComplement)]
    public int pathID
    {
      get { return _pathID; }
      set { _pathID = value; }
    }
    private int _bulletMultiple;
    /// <summary>
    /// TwosComplement writes a plain varint: 5 takes one byte, while -1 is sign-extended and takes
    /// ten.
    /// </summary>
    [ProtoMember(5, IsRequired = true, Name = @"bulletMultiple", DataFormat = DataFormat.TwosComplement)]
    public int bulletMultiple
    {
      get { return _bulletMultiple; }
      set { _bulletMultiple = value; }
    }
    private int _lockMonsterID;
    [ProtoMember(6, IsRequired = true, Name = @"lockMonsterID", DataFormat = DataFormat.TwosComplement)]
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
