/*
 * Protobuf-net message carrying a RetCode result, an optional msg and the payOrderID it refers to;
 * the nested RetCode enum gives the two named values code can hold. Fields 1 and 3 are written
 * even at their defaults, while msg is written only when it differs from the empty string.
 */
using System;
using ProtoBuf;

namespace loginServer.pay.s2c
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CheckPayOrderItem")]
    public class CheckPayOrderItem : global::ProtoBuf.IExtensible
    {
        private CheckPayOrderItem.RetCode _code;
        /// <summary>
        /// Starting at "" matches the DefaultValue below, so when msg is omitted from the wire the
        /// reader sees "" rather than null.
        /// </summary>
        private string _msg = "";
        private string _payOrderID;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public CheckPayOrderItem.RetCode code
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

        /// <summary>
        /// No member is 0, so a fresh instance's code matches neither RC_OK nor RC_ERROR until it
        /// is assigned.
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
