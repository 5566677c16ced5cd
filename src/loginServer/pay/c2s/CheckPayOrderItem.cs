/*
 * Protobuf-net message carrying a payOrderID and its receiptData as two required string fields;
 * the s2c CheckPayOrderItem defined below also carries a payOrderID, with a RetCode. Unknown
 * fields read from the wire are kept in extensionObject so they survive a re-serialize.
 */
using System;
using ProtoBuf;

namespace loginServer.pay.c2s
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CheckPayOrderItem")]
    public class CheckPayOrderItem : global::ProtoBuf.IExtensible
    {
        private string _payOrderID;
        private string _receiptData;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// IsRequired makes protobuf-net write this field even when it holds an empty string.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"payOrderID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string payOrderID
        {
            get { return _payOrderID; }
            set { _payOrderID = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"receiptData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string receiptData
        {
            get { return _receiptData; }
            set { _receiptData = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
