/*
 * Describes one item as a protobuf message of four required fields: an integer ID, a name, a price
 * and a status. ItemConfig carries a list of these.
 */
using System;
using ProtoBuf;

namespace gameServer.item.s2c
{
    [Serializable, ProtoContract(Name=@"Item")]
    public class Item : IExtensible
    {
        private int _itemID;
        /// <summary>
        /// Field numbers are the wire identity: itemID goes out under key byte 0x08 (field 1,
        /// varint), so renumbering any member breaks decoding of data from peers that use the old
        /// numbers.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"itemID", DataFormat = DataFormat.TwosComplement)]
        public int itemID
        {
            get { return _itemID; }
            set { _itemID = value; }
        }
        private string _name;
        [ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _price;
        [ProtoMember(3, IsRequired = true, Name=@"price", DataFormat = DataFormat.TwosComplement)]
        public int price
        {
            get { return _price; }
            set { _price = value; }
        }
        private int _status;
        [ProtoMember(4, IsRequired = true, Name=@"status", DataFormat = DataFormat.TwosComplement)]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
