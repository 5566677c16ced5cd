/*
 * Server-to-client protobuf-net message naming a sender chair, a receiver chair, an item ID and a
 * stack count, all as required varint integers numbered 1 to 4.
 */
using System;
using ProtoBuf;

namespace gameServer.item.s2c
{
    [Serializable, ProtoContract(Name = @"PlayingTransferItemMsg")]
 public partial class PlayingTransferItemMsg : IExtensible
  {

    private int _sendChairID;
    /// <summary>
    /// Every field here is required, so all four are always written, and even an all-zero message
    /// encodes each number explicitly.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"sendChairID", DataFormat = DataFormat.TwosComplement)]
    public int sendChairID
    {
      get { return this._sendChairID; }
      set { this._sendChairID = value; }
    }
    private int _receiveChairID;
    [ProtoMember(2, IsRequired = true, Name = @"receiveChairID", DataFormat = DataFormat.TwosComplement)]
    public int receiveChairID
    {
      get { return this._receiveChairID; }
      set { this._receiveChairID = value; }
    }
    private int _itemID;
    [ProtoMember(3, IsRequired = true, Name = @"itemID", DataFormat = DataFormat.TwosComplement)]
    public int itemID
    {
      get { return this._itemID; }
      set { this._itemID = value; }
    }
    private int _stack;
    [ProtoMember(4, IsRequired = true, Name = @"stack", DataFormat = DataFormat.TwosComplement)]
    public int stack
    {
      get { return this._stack; }
      set { this._stack = value; }
    }



    /// <summary>
    /// Holds wire fields beyond numbers 1 to 4 so they are preserved when the message is serialized
    /// again.
    /// </summary>
    IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
  }
}
