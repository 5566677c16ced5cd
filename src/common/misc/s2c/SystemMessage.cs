/*
 * Holds a server-to-client system notice as a protobuf-net contract with two optional fields, a
 * text and a numeric type; its command id 0xFF0000 is what PDUtils.GetUint(255, 0, 0) yields.
 */
namespace common.misc.s2c
{
    /// <summary>
    /// A system message (0xFF0000); type 4 is a broadcast.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SystemMessage")]
    public class SystemMessage : global::ProtoBuf.IExtensible
    {
        public SystemMessage() {}

        /// <summary>
        /// Starts equal to its DefaultValue, so a message without field 1 leaves msg at that value
        /// rather than null, and a msg equal to it is not written.
        /// </summary>
        private string _msg = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }

        /// <summary>
        /// Any type value passes through as sent; TwosComplement writes it as a plain varint, and
        /// zero, the implicit default, is left off the wire.
        /// </summary>
        private uint _type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint type
        {
            get { return _type; }
            set { _type = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
