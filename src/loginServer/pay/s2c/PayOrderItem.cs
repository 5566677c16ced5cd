/*
 * Protobuf-net message describing one item with fifteen required fields; the s2c QueryPayOrderItem
 * defined below holds a list of them. Every field is marked IsRequired, so protobuf-net writes
 * each one even at zero, false or an empty string. Field numbers 1 to 15 are the wire identity:
 * renaming a property is harmless, but renumbering or retyping a member breaks readers built from
 * the old contract. All fifteen numbers are below 16, so each field's tag fits in one byte.
 */
using System;
using ProtoBuf;

namespace loginServer.pay.s2c
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PayOrderItem")]
    public class PayOrderItem : global::ProtoBuf.IExtensible
    {
        private int _id;
        /// <summary>
        /// A float with FixedSize is written as four bytes, so a price like 6.0 round-trips exactly
        /// but a value like 0.1 comes back as the nearest single-precision number.
        /// </summary>
        private float _price;
        private int _gold;
        private int _goldExtra;
        private int _limitTimes;
        private int _limitDays;
        private bool _isRecommend;
        /// <summary>
        /// Bools go out as a one-byte varint 0 or 1, and as required fields a false is still sent.
        /// </summary>
        private bool _isPepeatable;
        /// <summary>
        /// startSecond and endSecond are signed 32-bit ints written as varints; a negative value
        /// costs ten bytes on the wire.
        /// </summary>
        private int _startSecond;
        private int _endSecond;
        private int _memberOrder;
        private int _memberOrderDays;
        private string _name;
        /// <summary>
        /// availableTimes travels alongside limitTimes and limitDays as an independent integer;
        /// nothing in this class derives one from the others.
        /// </summary>
        private int _availableTimes;
        private string _productID;
        /// <summary>
        /// Holds fields read from the wire that have no member here, created on demand through
        /// GetExtensionObject, so extra fields from a newer sender are kept and written back out.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// The ProtoMember number is what goes on the wire; the Name only labels the field in a
        /// schema.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"price", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float price
        {
            get { return _price; }
            set { _price = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gold
        {
            get { return _gold; }
            set { _gold = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"goldExtra", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int goldExtra
        {
            get { return _goldExtra; }
            set { _goldExtra = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"limitTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int limitTimes
        {
            get { return _limitTimes; }
            set { _limitTimes = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"limitDays", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int limitDays
        {
            get { return _limitDays; }
            set { _limitDays = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"isRecommend", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isRecommend
        {
            get { return _isRecommend; }
            set { _isRecommend = value; }
        }
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"isPepeatable", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isPepeatable
        {
            get { return _isPepeatable; }
            set { _isPepeatable = value; }
        }
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"startSecond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int startSecond
        {
            get { return _startSecond; }
            set { _startSecond = value; }
        }
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"endSecond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int endSecond
        {
            get { return _endSecond; }
            set { _endSecond = value; }
        }
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"memberOrder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int memberOrder
        {
            get { return _memberOrder; }
            set { _memberOrder = value; }
        }
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"memberOrderDays", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int memberOrderDays
        {
            get { return _memberOrderDays; }
            set { _memberOrderDays = value; }
        }
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"availableTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int availableTimes
        {
            get { return _availableTimes; }
            set { _availableTimes = value; }
        }
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name = @"productID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string productID
        {
            get { return _productID; }
            set { _productID = value; }
        }
        /// <summary>
        /// Explicit interface implementation that protobuf-net calls to get, or lazily create, the
        /// store for unknown fields; it is hidden from ordinary use of the class.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
