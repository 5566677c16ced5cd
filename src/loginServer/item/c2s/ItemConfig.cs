/*
 * Fieldless ItemConfig message in the c2s namespace whose encoding is empty; only unknown fields
 * read into extensionObject survive a round trip.
 */
using System;
using ProtoBuf;
namespace loginServer.item.c2s {
  [Serializable, ProtoContract(Name = @"ItemConfig")]
  public class ItemConfig : IExtensible
{
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
    
}
