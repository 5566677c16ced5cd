/*
 * Client request with no fields, so an instance serializes to zero bytes unless it holds extension
 * data from an earlier read.
 */
using System;
using ProtoBuf;

namespace loginServer.exchange.c2s
{
  [Serializable, ProtoContract(Name=@"MySignInfo")]
  public class MySignInfo : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
