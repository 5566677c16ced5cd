/*
 * Client-to-server protobuf-net message holding one required int, sceneID at tag 1, written even
 * when zero. Unknown incoming tags are kept for re-serialization.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace tower.c2s
{
	[Serializable, ProtoContract(Name = @"InScene")]
  public class InScene : IExtensible
  {
    private int _sceneID;
    [ProtoMember(1, IsRequired = true, Name = @"sceneID", DataFormat = DataFormat.TwosComplement)]
    public int sceneID
    {
      get { return _sceneID; }
      set { _sceneID = value; }
    }
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
