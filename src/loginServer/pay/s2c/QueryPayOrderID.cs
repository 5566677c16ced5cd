/*
 * Protobuf-net message returning a RetCode with an optional msg, a payOrderID and the payItemID,
 * plus optional orderType and deviceType that mirror fields of the c2s QueryPayOrderID. code,
 * payOrderID and payItemID are written even at their defaults; msg, orderType and deviceType are
 * skipped while they equal "" or 0. Field numbers differ from the c2s message: orderType is 3
 * there and 5 here, deviceType 5 there and 6 here.
 */
using System;
using ProtoBuf;

namespace loginServer.pay.s2c
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"QueryPayOrderID")]
    public class QueryPayOrderID : global::ProtoBuf.IExtensible
    {
        private QueryPayOrderID.RetCode _code;
        /// <summary>
        /// The initializer pairs with DefaultValue(""), so an omitted msg decodes as "" rather than
        /// null.
        /// </summary>
        private string _msg = "";
        private string _payOrderID;
        private int _payItemID;
        private int _orderType = default(int);
        /// <summary>
        /// Zero is both the initial value and the value never sent, so a receiver cannot tell a
        /// sent 0 from an absent field.
        /// </summary>
        private int _deviceType = default(int);
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public QueryPayOrderID.RetCode code
        {
            get { return _code; }
            set { _code = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"payOrderID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string payOrderID
        {
            get { return _payOrderID; }
            set { _payOrderID = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"payItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int payItemID
        {
            get { return _payItemID; }
            set { _payItemID = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"orderType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int orderType
        {
            get { return _orderType; }
            set { _orderType = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"deviceType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int deviceType
        {
            get { return _deviceType; }
            set { _deviceType = value; }
        }

        /// <summary>
        /// A nested type separate from the other RetCode enums with the same values, so a code
        /// cannot be assigned across messages without a cast.
        /// </summary>
        [ProtoContract(Name = @"RetCode")]
        public enum RetCode
        {
            [ProtoEnum(Name = @"RC_OK", Value = 1)]
            RC_OK = 1,
            [ProtoEnum(Name = @"RC_ERROR", Value = 2)]
            RC_ERROR = 2
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
