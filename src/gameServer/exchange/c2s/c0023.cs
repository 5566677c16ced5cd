/*
 * Declares two client-to-server protobuf contracts: GetVipScoreAwardInfo carries only an award
 * type, and DoVipScoreAward carries an award type plus an optional member order. Both are plain
 * property bags that protobuf-net reads and writes by tag number, with no logic or shared state
 * between them.
 */
namespace gameServer.exchange.c2s
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetVipScoreAwardInfo")]
    public class GetVipScoreAwardInfo : global::ProtoBuf.IExtensible
    {
        public GetVipScoreAwardInfo() {}
        
        private int _awardType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"awardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int awardType
        {
            get { return _awardType; }
            set { _awardType = value; }
        }
        /// <summary>
        /// Buffer for fields whose tags this class does not declare; protobuf-net fills it on read
        /// and writes it back out, and the explicit GetExtensionObject allocates it only when
        /// called with createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DoVipScoreAward")]
    public class DoVipScoreAward : global::ProtoBuf.IExtensible
    {
        public DoVipScoreAward() {}
        
        private int _awardType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"awardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int awardType
        {
            get { return _awardType; }
            set { _awardType = value; }
        }

        private int _memberOrder = default(int);
        /// <summary>
        /// Optional with a default of 0: protobuf-net omits tag 2 when the value is 0, and a
        /// message without tag 2 reads back as 0, so 0 and not sent look the same to the receiver.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"memberOrder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int memberOrder
        {
            get { return _memberOrder; }
            set { _memberOrder = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
