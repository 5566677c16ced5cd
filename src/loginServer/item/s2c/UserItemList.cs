using System;
using ProtoBuf;
using System.Collections.Generic;
namespace loginServer.item.s2c {
  [Serializable, ProtoContract(Name = @"UserItemList")]
  public class UserItemList : IExtensible
{
    /// <summary>
    /// Never null; an empty list encodes as nothing, so decoding an empty body yields zero entries.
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
