/*
 * Declares HeartBeat as a protobuf message with no fields, so it serializes to zero bytes apart
 * from any unknown fields it has kept.
 */
using System;
using ProtoBuf;
namespace loginServer.heartBeat.c2s {
  [Serializable, ProtoContract(Name = @"HeartBeat")]
  public class HeartBeat : IExtensible
{
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
    
}
