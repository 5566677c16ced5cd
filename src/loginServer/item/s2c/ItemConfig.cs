using System;
using ProtoBuf;
using System.Collections.Generic;
namespace loginServer.item.s2c {
  [Serializable, ProtoContract(Name = @"ItemConfig")]
  public class ItemConfig : IExtensible
{
    /// <summary>
    /// Getter-only, so callers fill it with Add, and the reader appends decoded Items to this same
    /// list.
    /// </summary>
    private readonly List<Item> _list = new List<Item>();
    private IExtension extensionObject;

    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<Item> list
    {
      get { return _list; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
    
}
