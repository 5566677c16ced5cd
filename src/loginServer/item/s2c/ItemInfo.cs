using System;
using ProtoBuf;
namespace loginServer.item.s2c {
  [Serializable, ProtoContract(Name = @"ItemInfo")]
  public class ItemInfo : IExtensible
{
    private int _itemID;
    private int _stack;
    private IExtension extensionObject;

    [ProtoMember(1, IsRequired = true, Name=@"itemID", DataFormat = DataFormat.TwosComplement)]
    public int itemID
    {
      get { return _itemID; }
      set { _itemID = value; }
    }
    /// <summary>
    /// Required, so a stack of 0 is still written as tag 2 with value 0 rather than omitted.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"stack", DataFormat = DataFormat.TwosComplement)]
    public int stack
    {
      get { return _stack; }
      set { _stack = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
    
}
