/*
 * Declares the server's reply to a VIP score award request: a RetCode result with an optional
 * message, plus score, usedTimes, awardType and memberOrder values. Every member is optional and
 * defaults to zero or empty, so protobuf-net writes only the fields that differ from their
 * defaults and a receiver sees missing ones as those defaults. awardType and memberOrder use tags
 * 5 and 6 here, not the 1 and 2 of the request contract with the same name, so bytes of one type
 * do not map onto the other's fields.
 */
namespace gameServer.exchange.s2c
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DoVipScoreAward")]
    public class DoVipScoreAward : global::ProtoBuf.IExtensible
    {
        public DoVipScoreAward() {}
        
        private gameServer.exchange.s2c.DoVipScoreAward.RetCode _code;
        /// <summary>
        /// _code has no initializer, so it starts as 0, which is RC_OK; since that equals the
        /// DefaultValue, a success reply sends no tag 1 at all and the reader still sees RC_OK.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(gameServer.exchange.s2c.DoVipScoreAward.RetCode.RC_OK)]
        public gameServer.exchange.s2c.DoVipScoreAward.RetCode code
        {
            get { return _code; }
            set { _code = value; }
        }

        private string _msg = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }

        private long _score = default(long);
        /// <summary>
        /// Written as a plain varint (TwosComplement, not ZigZag): a score of 300 takes 2 bytes,
        /// while any negative score takes 10.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long score
        {
            get { return _score; }
            set { _score = value; }
        }

        private int _usedTimes = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"usedTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int usedTimes
        {
            get { return _usedTimes; }
            set { _usedTimes = value; }
        }

        private int _awardType = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"awardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int awardType
        {
            get { return _awardType; }
            set { _awardType = value; }
        }

        private int _memberOrder = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"memberOrder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int memberOrder
        {
            get { return _memberOrder; }
            set { _memberOrder = value; }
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
