/*
 * Protobuf-net message with one optional kindID integer.
 */
using System;
using ProtoBuf;

namespace loginServer.server.c2s
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GetNodeList")]
    public class GetNodeList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Zero doubles as the default: a kindID of 0 is never written, so an empty message and one
        /// with kindID 0 encode the same, as zero bytes.
        /// </summary>
        private int _kindID = default(int);
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"kindID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int kindID
        {
            get { return _kindID; }
            set { _kindID = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
