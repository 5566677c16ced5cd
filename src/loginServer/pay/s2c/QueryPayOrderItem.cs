/*
 * Protobuf-net message holding a repeated list of PayOrderItem entries, each encoded as a
 * length-prefixed submessage under field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace loginServer.pay.s2c
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"QueryPayOrderItem")]
    public class QueryPayOrderItem : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Read-only with no setter: protobuf-net adds decoded items to this existing list, and an
        /// empty list writes nothing, so it reads back as empty, not null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PayOrderItem> _list = new global::System.Collections.Generic.List<PayOrderItem>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PayOrderItem> list
        {
            get { return _list; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
