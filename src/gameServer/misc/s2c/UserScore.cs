/*
 * Carries one player's balances as a protobuf-net contract: the user id plus three separate long
 * amounts for coins, the safe box (insure) and gift coins (present). Each is optional with an
 * implicit zero default, so a balance of zero is not sent and an absent field reads back as zero.
 */
namespace gameServer.misc.s2c
{
    /// <summary>
    /// A player's coins, safe box and gift coins.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserScore")]
    public class UserScore : global::ProtoBuf.IExtensible
    {
        public UserScore() {}

        /// <summary>
        /// Keyed by userID, unlike the room messages that name a chairID.
        /// </summary>
        private int _userID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int userID
        {
            get { return _userID; }
            set { _userID = value; }
        }

        /// <summary>
        /// Longs, so amounts past int.MaxValue fit; the three balances are independent and nothing
        /// here keeps a total.
        /// </summary>
        private long _score;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long score
        {
            get { return _score; }
            set { _score = value; }
        }

        private long _insure;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"insure", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long insure
        {
            get { return _insure; }
            set { _insure = value; }
        }

        private long _present;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"present", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long present
        {
            get { return _present; }
            set { _present = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
