using System;
using ProtoBuf;
namespace loginServer.item.s2c {
  [Serializable, ProtoContract(Name = @"Item")]
  public class Item : IExtensible
{
    private int _itemID;
    private string _name;
    private int _price;
    private int _status;
    private IExtension extensionObject;

    /// <summary>
    /// TwosComplement encodes as a plain varint, so an itemID of 5 takes one byte while any
    /// negative value takes ten.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"itemID", DataFormat = DataFormat.TwosComplement)]
    public int itemID
    {
      get { return _itemID; }
      set { _itemID = value; }
    }
    [ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    [ProtoMember(3, IsRequired = true, Name=@"price", DataFormat = DataFormat.TwosComplement)]
    public int price
    {
      get { return _price; }
      set { _price = value; }
    }
    [ProtoMember(4, IsRequired = true, Name=@"status", DataFormat = DataFormat.TwosComplement)]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }
    /// <summary>
    /// Unknown tags read from the wire are kept in extensionObject, which is created lazily and
    /// only when createIfMissing is true.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
    
}
