/*
 * Protobuf-net message naming a pay item by payItemID, with an appVersion string and three
 * optional integers. payItemID, orderType and deviceType have same-typed counterparts in the s2c
 * QueryPayOrderID, which also returns a payOrderID. Fields 1 and 2 are written even at zero or
 * empty; fields 3 to 5 are written only when nonzero.
 */
using System;
using ProtoBuf;

namespace loginServer.pay.c2s
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"QueryPayOrderID")]
    public class QueryPayOrderID : global::ProtoBuf.IExtensible
    {
        private int _payItemID;
        private string _appVersion;
        /// <summary>
        /// The initializer matches the DefaultValue attribute: protobuf-net omits a 0 on write, so
        /// a reader that never sees field 3 keeps this 0, and a sent 0 cannot be told from an
        /// absent field.
        /// </summary>
        private int _orderType = default(int);
        private int _appID = default(int);
        private int _deviceType = default(int);
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// TwosComplement encodes as a plain varint, so a small positive id such as 5 takes one
        /// byte while any negative id takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"payItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int payItemID
        {
            get { return _payItemID; }
            set { _payItemID = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"appVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string appVersion
        {
            get { return _appVersion; }
            set { _appVersion = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"orderType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int orderType
        {
            get { return _orderType; }
            set { _orderType = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"appID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int appID
        {
            get { return _appID; }
            set { _appID = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"deviceType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int deviceType
        {
            get { return _deviceType; }
            set { _deviceType = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
