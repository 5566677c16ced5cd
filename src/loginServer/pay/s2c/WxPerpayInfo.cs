/*
 * Protobuf-net message carrying a payOrderID and seven further required strings: appID, partnerID,
 * prepayID, packageInfo, nonceStr, timestamp and sign. All eight are strings, so timestamp travels
 * as text rather than a number, and every field is written even when empty. The class only
 * transports these values; it neither builds nor checks sign.
 */
using System;
using ProtoBuf;

namespace loginServer.pay.s2c
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"WxPerpayInfo")]
    public class WxPerpayInfo : global::ProtoBuf.IExtensible
    {
        private string _payOrderID;
        /// <summary>
        /// appID is a string here, while the c2s QueryPayOrderID has an int appID; they are
        /// separate fields in separate messages.
        /// </summary>
        private string _appID;
        private string _partnerID;
        private string _prepayID;
        private string _packageInfo;
        private string _nonceStr;
        /// <summary>
        /// Kept as text, so whatever digits or format the sender uses pass through unchanged;
        /// nothing converts it to a time.
        /// </summary>
        private string _timestamp;
        private string _sign;
        /// <summary>
        /// Stores unknown fields, so a reader built from this contract still passes on fields added
        /// by a newer sender when it re-serializes.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"payOrderID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string payOrderID
        {
            get { return _payOrderID; }
            set { _payOrderID = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"appID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string appID
        {
            get { return _appID; }
            set { _appID = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"partnerID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string partnerID
        {
            get { return _partnerID; }
            set { _partnerID = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"prepayID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string prepayID
        {
            get { return _prepayID; }
            set { _prepayID = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"packageInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string packageInfo
        {
            get { return _packageInfo; }
            set { _packageInfo = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"nonceStr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string nonceStr
        {
            get { return _nonceStr; }
            set { _nonceStr = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"timestamp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string sign
        {
            get { return _sign; }
            set { _sign = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
