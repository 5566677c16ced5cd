/*
 * Protobuf-net message for one entry in the s2c WealthRanking list: a userID and gameID, face and
 * gender numbers, a nickname, a 64-bit score and an optional memberOrder. Every field except
 * memberOrder is written even at zero or empty; memberOrder is skipped when 0 and decodes as 0
 * when absent.
 */
using System;
using ProtoBuf;

namespace loginServer.ranking.s2c
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Item")]
    public class Item : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// userID is unsigned while gameID is a signed int, so the two cannot be mixed in code
        /// without a cast.
        /// </summary>
        private uint _userID;
        private int _faceID;
        private int _gender;
        private string _nickName;
        /// <summary>
        /// A 64-bit score, like currentScore in PaymentNotify rather than that message's 32-bit
        /// score field.
        /// </summary>
        private long _score;
        /// <summary>
        /// The initializer matches DefaultValue, so a missing field 6 leaves this at 0, the same as
        /// a sent 0.
        /// </summary>
        private int _memberOrder = default(int);
        private int _gameID;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"userID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint userID
        {
            get { return _userID; }
            set { _userID = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"faceID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int faceID
        {
            get { return _faceID; }
            set { _faceID = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"gender", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gender
        {
            get { return _gender; }
            set { _gender = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"nickName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string nickName
        {
            get { return _nickName; }
            set { _nickName = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long score
        {
            get { return _score; }
            set { _score = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"memberOrder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int memberOrder
        {
            get { return _memberOrder; }
            set { _memberOrder = value; }
        }
        /// <summary>
        /// gameID is required, so it is written even at 0, though it sits after the optional
        /// memberOrder.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"gameID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gameID
        {
            get { return _gameID; }
            set { _gameID = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
