/*
 * Server-to-client message with no fields; any unknown fields it receives are kept in its
 * extension store and written back.
 */
using System;
using ProtoBuf;

namespace gameServer.heartBeat.s2c
{
    [Serializable, ProtoContract(Name = @"HeartBeat")]
 public partial class HeartBeat : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
  }
}
