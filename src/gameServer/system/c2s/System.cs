/*
 * Holds three client requests for chat in a game server room as protobuf-net contracts: one
 * fetches the phrases and emojis, the other two send a single choice from them by id. Ids follow
 * PDUtils.GetUint, so SendChat's 0x010501 is GetUint(1, 5, 1).
 */
namespace gameServer.system.c2s
{
    /// <summary>
    /// Asks for the quick phrases and emojis (0x010500).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatConfig")]
    public class ChatConfig : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// ChatConfig has no fields and encodes to zero bytes, so the command id alone carries the
        /// request.
        /// </summary>
        public ChatConfig() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Sends a quick phrase (0x010501).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SendChat")]
    public class SendChat : global::ProtoBuf.IExtensible
    {
        public SendChat() {}

        /// <summary>
        /// SendChat and SendExpress have the same single field at number 1, so their bytes are
        /// alike and only the command id tells a phrase from an emoji; an id of 0 is not written.
        /// </summary>
        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Sends an emoji (0x010503).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SendExpress")]
    public class SendExpress : global::ProtoBuf.IExtensible
    {
        public SendExpress() {}

        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
