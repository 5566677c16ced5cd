/*
 * Declares two protobuf-net messages: ItemConfig, which has no fields, and BuyAndSendItem, which
 * carries three integers. Both keep unknown wire fields in a lazily created extension object.
 */
using System;
using ProtoBuf;

namespace gameServer.item.c2s
{
    [Serializable, ProtoContract(Name = @"ItemConfig")]
 public partial class ItemConfig : IExtensible
  {

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
  }
    [Serializable, ProtoContract(Name = @"BuyAndSendItem")]
 public partial class BuyAndSendItem : IExtensible
  {

    private int _itemID;
    /// <summary>
    /// IsRequired true makes protobuf-net write this field even when it is zero, unlike
    /// VipAwardInfo's optional fields; itemID, stack and chairID each work this way.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"itemID", DataFormat = DataFormat.TwosComplement)]
    public int itemID
    {
      get { return this._itemID; }
      set { this._itemID = value; }
    }
    private int _stack;
    /// <summary>
    /// Varint encoding means a negative stack would take ten bytes on the wire.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name = @"stack", DataFormat = DataFormat.TwosComplement)]
    public int stack
    {
      get { return this._stack; }
      set { this._stack = value; }
    }
    private int _chairID;
    [ProtoMember(3, IsRequired = true, Name = @"chairID", DataFormat = DataFormat.TwosComplement)]
    public int chairID
    {
      get { return this._chairID; }
      set { this._chairID = value; }
    }



    IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
  }
}
