/*
 * Protobuf-net message with no fields; the request is identified by its type alone, and the s2c
 * WealthRanking below carries a list of Item entries.
 */
using System;
using ProtoBuf;

namespace loginServer.ranking.c2s
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"WealthRanking")]
    public class WealthRanking : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
