/*
 * Field-less protobuf-net request contracts for the tower feature, one for configuration and one
 * for ranking. Each serializes to zero bytes, so the message type alone is the request. Unknown
 * fields still land in each type's extension object.
 */
using System;
using ProtoBuf;

namespace gameServer.tower.c2s
{
  [Serializable, ProtoContract(Name = @"TowerConfig")]
  public class TowerConfig : IExtensible
  {
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"TowerRanking")]
  public class TowerRanking : IExtensible
  {
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
