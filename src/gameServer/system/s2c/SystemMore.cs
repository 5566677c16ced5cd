/*
 * Defines three protobuf-net messages for game-server broadcasts and replies. Two carry a chair
 * number and an id for a phrase or emoji, and one returns a result code and text for an emoji that
 * was sent. Each class only holds values: protobuf-net reads the ProtoMember tags to turn it into
 * bytes and back, so both ends must agree on the tag numbers, not on the property names. None of
 * the classes share state.
 */
namespace gameServer.system.s2c
{
    /// <summary>
    /// A quick phrase said at a chair (0x010502).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BroadcastChatMsg")]
    public class BroadcastChatMsg : global::ProtoBuf.IExtensible
    {
        public BroadcastChatMsg() {}

        private int _chairID;
        /// <summary>
        /// Written as a plain varint, so chair 3 takes two bytes (tag 0x08, then 0x03). A negative
        /// number such as -1 takes ten value bytes, because TwosComplement sign-extends it to 64
        /// bits. An absent field reads back as 0, so chair 0 and a missing chair look the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chairID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int chairID
        {
            get { return _chairID; }
            set { _chairID = value; }
        }

        private int _id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Keeps fields this class has no property for, so bytes from a peer with a newer schema
        /// survive a read and rewrite. The storage is only made when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// An emoji shown at a chair (0x010504).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BroadcastExpress")]
    public class BroadcastExpress : global::ProtoBuf.IExtensible
    {
        public BroadcastExpress() {}

        private int _chairID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chairID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int chairID
        {
            get { return _chairID; }
            set { _chairID = value; }
        }

        private int _id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
    /// The answer to an emoji sent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SendExpress")]
    public class SendExpress : global::ProtoBuf.IExtensible
    {
        public SendExpress() {}

        private SendExpress.RetCode _code;
        /// <summary>
        /// Required, so it is written even when it holds RC_OK (0). An OK reply therefore still
        /// carries two bytes, tag 0x08 and 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public SendExpress.RetCode code
        {
            get { return _code; }
            set { _code = value; }
        }

        private string _msg = "";
        /// <summary>
        /// The DefaultValue marks an empty string as the default, so an empty msg is left off the
        /// wire. The field initializer makes a reply without msg read back as "" rather than null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoContract(Name=@"RetCode")]
        public enum RetCode
        {
            [global::ProtoBuf.ProtoEnum(Name=@"RC_OK", Value=0)]
            RC_OK = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"RC_ERROR", Value=1)]
            RC_ERROR = 1
        }
    }
}
