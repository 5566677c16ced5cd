using System;
using ProtoBuf;
using System.Collections.Generic;
namespace loginServer.item.s2c {
  [Serializable, ProtoContract(Name = @"AddUserItem")]
  public class AddUserItem : IExtensible
{
    /// <summary>
    /// Readonly and created up front, so list is never null and deserialization fills this list
    /// rather than replacing it.
    /// </summary>
    private readonly List<ItemInfo> _list = new List<ItemInfo>();
    private IExtension extensionObject;

    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<ItemInfo> list
    {
      get { return _list; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
    
}
