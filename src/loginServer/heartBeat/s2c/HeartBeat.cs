/*
 * A second fieldless HeartBeat contract with the same wire name as the c2s type; only the
 * namespace tells them apart, and both encode to an empty body.
 */
using System;
using ProtoBuf;
namespace loginServer.heartBeat.s2c {
  [Serializable, ProtoContract(Name = @"HeartBeat")]
  public class HeartBeat : IExtensible
{
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
    
}
