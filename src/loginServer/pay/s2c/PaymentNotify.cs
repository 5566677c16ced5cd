/*
 * Protobuf-net message with nine required fields tying a payOrderID and payItemID to a currency
 * type and amount, a score, a memberOrder, a userRight value and two 64-bit values. Every field is
 * written even when zero or empty. Integer fields use varint encoding, so their wire size grows
 * with magnitude and a negative int or long takes ten bytes.
 */
using System;
using ProtoBuf;

namespace loginServer.pay.s2c
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PaymentNotify")]
    public class PaymentNotify : global::ProtoBuf.IExtensible
    {
        private string _payOrderID;
        /// <summary>
        /// currencyType is free text; nothing here restricts it to a fixed list of codes.
        /// </summary>
        private string _currencyType;
        /// <summary>
        /// Four-byte single-precision float: an amount like 30 is exact, but 0.99 reads back as
        /// about 0.990000010, so don't compare it for equality with a decimal price.
        /// </summary>
        private float _currencyAmount;
        private int _payItemID;
        private int _score;
        private int _memberOrder;
        /// <summary>
        /// A uint with TwosComplement is a plain varint: values up to 127 take one byte and the
        /// full 32-bit range at most five.
        /// </summary>
        private uint _userRight;
        /// <summary>
        /// currentScore and currentInsure are 64-bit, unlike the 32-bit score in field 5, so they
        /// can hold values beyond the int range; a negative value takes ten bytes.
        /// </summary>
        private long _currentScore;
        private long _currentInsure;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"payOrderID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string payOrderID
        {
            get { return _payOrderID; }
            set { _payOrderID = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"currencyType", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string currencyType
        {
            get { return _currencyType; }
            set { _currencyType = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"currencyAmount", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float currencyAmount
        {
            get { return _currencyAmount; }
            set { _currencyAmount = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"payItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int payItemID
        {
            get { return _payItemID; }
            set { _payItemID = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"memberOrder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int memberOrder
        {
            get { return _memberOrder; }
            set { _memberOrder = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"userRight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint userRight
        {
            get { return _userRight; }
            set { _userRight = value; }
        }
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"currentScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long currentScore
        {
            get { return _currentScore; }
            set { _currentScore = value; }
        }
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"currentInsure", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long currentInsure
        {
            get { return _currentInsure; }
            set { _currentInsure = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
