/*
 * Declares login-server requests for the safe box, the gift-coin exchange and the daily awards,
 * each a protobuf-net contract whose members are optional varints. Four of them carry one or two
 * numbers. GetBankInfo carries none, so everything a handler needs comes from these fields or, for
 * the empty request, from outside the body. Nothing is checked here: any value set is written
 * exactly as given.
 */
namespace loginServer.exchange.c2s
{
    /// <summary>
    /// Asks for the safe box (0x000410).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetBankInfo")]
    public class GetBankInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// With no members the message serializes to an empty body. Nothing in its bytes tells it
        /// apart from another empty request, so which request it is must be known from outside the
        /// body.
        /// </summary>
        public GetBankInfo() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Puts coins in the safe box (0x000411).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DespositScore")]
    public class DespositScore : global::ProtoBuf.IExtensible
    {
        public DespositScore() {}

        private long _score;
        /// <summary>
        /// A long encoded as a varint: 1000 coins take two value bytes plus the tag, and a negative
        /// amount takes ten. The class sets no lower bound, and 0 cannot be told apart from an
        /// absent field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long score
        {
            get { return _score; }
            set { _score = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Exchanges gift coins for coins (0x000400).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PresentToScore")]
    public class PresentToScore : global::ProtoBuf.IExtensible
    {
        public PresentToScore() {}

        private long _present;
        /// <summary>
        /// Same encoding as DespositScore.score. The amount is a long, so amounts past the 32-bit
        /// range still fit.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"present", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long present
        {
            get { return _present; }
            set { _present = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Asks the daily awards of a type: 1 benefit coins, 2 VIP salary (0x000401).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetVipScoreAwardInfo")]
    public class GetVipScoreAwardInfo : global::ProtoBuf.IExtensible
    {
        public GetVipScoreAwardInfo() {}

        private int _awardType;
        /// <summary>
        /// Only 1 and 2 are described, but the property accepts any int and writes it unchanged.
        /// Any range check has to happen in whoever reads it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"awardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int awardType
        {
            get { return _awardType; }
            set { _awardType = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Claims a daily award (0x000402).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DoVipScoreAward")]
    public class DoVipScoreAward : global::ProtoBuf.IExtensible
    {
        public DoVipScoreAward() {}

        private int _awardType;
        /// <summary>
        /// Uses tag 1 as in GetVipScoreAwardInfo, so both requests lay this number out the same way
        /// on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"awardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int awardType
        {
            get { return _awardType; }
            set { _awardType = value; }
        }

        private int _memberOrder;
        /// <summary>
        /// Sent alongside the award type as tag 2. Like every field in this file, 0 and absent read
        /// back the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"memberOrder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
