/*
 * Client-to-server protobuf-net message with no fields, so it encodes to zero bytes and only its
 * type carries meaning.
 */
using System;
using ProtoBuf;

namespace gameServer.heartBeat.c2s
{
    [Serializable, ProtoContract(Name = @"HeartBeat")]
 public partial class HeartBeat : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
  }
}
