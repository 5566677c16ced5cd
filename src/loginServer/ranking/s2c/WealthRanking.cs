/*
 * Protobuf-net message returning a repeated list of ranking Item entries under field 1, kept in
 * the order they were written.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace loginServer.ranking.s2c
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"WealthRanking")]
    public class WealthRanking : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// No setter: protobuf-net appends into this list when reading, so deserializing into an
        /// instance that already has items adds to them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Item> _list = new global::System.Collections.Generic.List<Item>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Item> list
        {
            get { return _list; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
