/*
 * Describes a payment with its order ID, currency type and amount, the paid item, and score,
 * memberOrder and userRight values; all seven fields are marked required.
 */
using System;
using ProtoBuf;

namespace gameServer.misc.s2c
{
    [Serializable, ProtoContract(Name=@"PaymentNotify")]
    public class PaymentNotify : IExtensible
    {
        /// <summary>
        /// Both strings are required yet uninitialized, so they are null until set.
        /// </summary>
        private string _payOrderID;
        [ProtoMember(1, IsRequired = true, Name=@"payOrderID", DataFormat = DataFormat.Default)]
        public string payOrderID
        {
            get { return _payOrderID; }
            set { _payOrderID = value; }
        }
        private string _currencyType;
        [ProtoMember(2, IsRequired = true, Name=@"currencyType", DataFormat = DataFormat.Default)]
        public string currencyType
        {
            get { return _currencyType; }
            set { _currencyType = value; }
        }
        /// <summary>
        /// FixedSize makes this float a fixed32 field: key 0x1D plus four IEEE 754 bytes whatever
        /// the amount. A float holds about seven significant digits, so 12345.67 reads back as
        /// 12345.669921875.
        /// </summary>
        private float _currencyAmount;
        [ProtoMember(3, IsRequired = true, Name=@"currencyAmount", DataFormat = DataFormat.FixedSize)]
        public float currencyAmount
        {
            get { return _currencyAmount; }
            set { _currencyAmount = value; }
        }
        private int _payItemID;
        [ProtoMember(4, IsRequired = true, Name=@"payItemID", DataFormat = DataFormat.TwosComplement)]
        public int payItemID
        {
            get { return _payItemID; }
            set { _payItemID = value; }
        }
        private int _score;
        [ProtoMember(5, IsRequired = true, Name=@"score", DataFormat = DataFormat.TwosComplement)]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }
        private int _memberOrder;
        [ProtoMember(6, IsRequired = true, Name=@"memberOrder", DataFormat = DataFormat.TwosComplement)]
        public int memberOrder
        {
            get { return _memberOrder; }
            set { _memberOrder = value; }
        }
        /// <summary>
        /// userRight is an unsigned varint, so values with the top bit set, such as 0x80000000,
        /// still encode in five bytes rather than the ten a negative int would need.
        /// </summary>
        private uint _userRight;
        [ProtoMember(7, IsRequired = true, Name=@"userRight", DataFormat = DataFormat.TwosComplement)]
        public uint userRight
        {
            get { return _userRight; }
            set { _userRight = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
