/*
 * Protobuf-net message carrying a payOrderID, an orderInfo string and a deviceType integer, all
 * three required, so protobuf-net writes each one even when it is empty or zero. The orderInfo
 * string is passed through as given; nothing here parses or checks it.
 */
using System;
using ProtoBuf;

namespace loginServer.pay.s2c
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AliPerpayInfo")]
    public class AliPerpayInfo : global::ProtoBuf.IExtensible
    {
        private string _payOrderID;
        private string _orderInfo;
        /// <summary>
        /// Unlike the optional deviceType in the c2s QueryPayOrderID, this one is required, so a 0
        /// is still written as field 3.
        /// </summary>
        private int _deviceType;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"payOrderID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string payOrderID
        {
            get { return _payOrderID; }
            set { _payOrderID = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"orderInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string orderInfo
        {
            get { return _orderInfo; }
            set { _orderInfo = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"deviceType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int deviceType
        {
            get { return _deviceType; }
            set { _deviceType = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
