/*
 * Empty client request: the message type alone is the request, and only unknown fields kept from
 * an earlier read are ever serialized.
 */
using System;
using ProtoBuf;

namespace loginServer.exchange.c2s
{
  [Serializable, ProtoContract(Name=@"SignConfig")]
  public class SignConfig : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
