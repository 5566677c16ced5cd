/*
 * Client-to-server shot message with four required int fields, carrying a hitType at tag 3. Every
 * field is written even when zero, and unknown incoming tags are kept for re-serialization.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace tower.c2s
{
		[Serializable, ProtoContract(Name = @"AndroidFire")]
  public class AndroidFire : IExtensible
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
    private int _hitType;
    [ProtoMember(3, IsRequired = true, Name = @"hitType", DataFormat = DataFormat.TwosComplement)]
    public int hitType
    {
      get { return _hitType; }
      set { _hitType = value; }
    }
    private int _bulletMultiple;
    [ProtoMember(4, IsRequired = true, Name = @"bulletMultiple", DataFormat = DataFormat.TwosComplement)]
    public int bulletMultiple
    {
      get { return _bulletMultiple; }
      set { _bulletMultiple = value; }
    }
    private IExtension extensionObject;

    /// <summary>
    /// protobuf-net calls this to reach unknown-field storage. With createIfMissing false it
    /// returns null if nothing was stored; with true it creates and caches the store in
    /// extensionObject.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
