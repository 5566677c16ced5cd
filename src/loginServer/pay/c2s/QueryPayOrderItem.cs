/*
 * Protobuf-net message with no fields of its own; the request is carried by its type alone, and
 * any unknown fields received are kept in extensionObject.
 */
using System;
using ProtoBuf;

namespace loginServer.pay.c2s
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"QueryPayOrderItem")]
    public class QueryPayOrderItem : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
