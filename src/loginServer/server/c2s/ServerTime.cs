/*
 * Protobuf-net message with no fields of its own, so its encoding is empty unless unknown fields
 * were read into extensionObject.
 */
using System;
using ProtoBuf;

namespace loginServer.server.c2s
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ServerTime")]
    public class ServerTime : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
