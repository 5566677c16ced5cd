/*
 * Protobuf-net message carrying a list of uint server IDs as repeated field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace loginServer.server.c2s
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"QueryServerOnline")]
    public class QueryServerOnline : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Not packed, so each ID is written with its own tag byte followed by its varint; an empty
        /// list writes nothing, and reading appends into this read-only list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<uint> _serverIDList = new global::System.Collections.Generic.List<uint>();
        [global::ProtoBuf.ProtoMember(1, Name = @"serverIDList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> serverIDList
        {
            get { return _serverIDList; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
