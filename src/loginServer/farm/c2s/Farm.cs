/*
 * Declares the farm requests a client sends to the login server: fetching the configuration, one's
 * own farm or the feeding record, buying, selling and feeding a creature in a numbered hole,
 * visiting another farm, and opening or closing one's own. Three of them have no fields. The
 * others send a creature kind, a hole, a target game id, a feed item and an amount as optional
 * varints, or the open state as an enum. These classes share names with the replies in
 * loginServer.farm.s2c but are separate types, and the wire carries no type name, so a reader must
 * pick the class by the direction and kind of message.
 */
namespace loginServer.farm.c2s
{
    /// <summary>
    /// Asks for the farm configuration (0x000800).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FarmConfig")]
    public class FarmConfig : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// An empty message whose body is zero bytes, as are MyFarmInfo and MyFarmFeedRecord below.
        /// </summary>
        public FarmConfig() {}

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// As in every class here, unknown fields read from the wire are kept in this object and
        /// written back out on the next serialization.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Asks for the player's own farm (0x000801).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MyFarmInfo")]
    public class MyFarmInfo : global::ProtoBuf.IExtensible
    {
        public MyFarmInfo() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Buys a creature into an empty hole (0x000802).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuyMonster")]
    public class BuyMonster : global::ProtoBuf.IExtensible
    {
        public BuyMonster() {}

        private int _monsterID;
        /// <summary>
        /// Tag 1 holds the kind and tag 2 the hole. Swapping either tag would make the other side
        /// read one value as the other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"monsterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int monsterID
        {
            get { return _monsterID; }
            set { _monsterID = value; }
        }

        private int _holeID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"holeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int holeID
        {
            get { return _holeID; }
            set { _holeID = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Sells the creature in a hole (0x000803).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SealMonster")]
    public class SealMonster : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Lays out monsterID and holeID with the same tags as BuyMonster, so the two differ only
        /// in which message the bytes are taken as.
        /// </summary>
        public SealMonster() {}

        private int _monsterID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"monsterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int monsterID
        {
            get { return _monsterID; }
            set { _monsterID = value; }
        }

        private int _holeID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"holeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int holeID
        {
            get { return _holeID; }
            set { _holeID = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Feeds a creature on a farm, one's own or a visited one (0x000804).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FeedMonster")]
    public class FeedMonster : global::ProtoBuf.IExtensible
    {
        public FeedMonster() {}

        private long _targetGameID;
        /// <summary>
        /// A long, so game ids beyond the 32-bit range fit. It takes tag 1 here, which moves
        /// monsterID and holeID to tags 2 and 3, unlike in BuyMonster and SealMonster.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"targetGameID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long targetGameID
        {
            get { return _targetGameID; }
            set { _targetGameID = value; }
        }

        private int _monsterID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"monsterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int monsterID
        {
            get { return _monsterID; }
            set { _monsterID = value; }
        }

        private int _holeID;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"holeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int holeID
        {
            get { return _holeID; }
            set { _holeID = value; }
        }

        private int _itemID;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"itemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemID
        {
            get { return _itemID; }
            set { _itemID = value; }
        }

        private int _itemNum;
        /// <summary>
        /// Any amount is written as given. A negative itemNum costs ten value bytes as a varint,
        /// and 0 reads back the same as absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"itemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemNum
        {
            get { return _itemNum; }
            set { _itemNum = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Visits another player's farm by game id (0x000805).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ViewFarm")]
    public class ViewFarm : global::ProtoBuf.IExtensible
    {
        public ViewFarm() {}

        private long _gameID;
        /// <summary>
        /// Same width as FeedMonster.targetGameID and as Farm.gameID in the replies, so ids pass
        /// between them without narrowing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gameID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long gameID
        {
            get { return _gameID; }
            set { _gameID = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Asks for the feeding record (0x000806).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MyFarmFeedRecord")]
    public class MyFarmFeedRecord : global::ProtoBuf.IExtensible
    {
        public MyFarmFeedRecord() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Opens the farm to visitors or closes it (0x000807); 0 is open, as Farm.openState.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"operateOpenState")]
    public class operateOpenState : global::ProtoBuf.IExtensible
    {
        public operateOpenState() {}

        private operateOpenState.OpenState _openState;
        /// <summary>
        /// Unlike Farm.openState, which is a plain int, this field is the OpenState enum. Both
        /// travel as the same varint, so OS_OPEN and OS_CLOSE line up with 0 and 1 in the reply.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"openState", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public operateOpenState.OpenState openState
        {
            get { return _openState; }
            set { _openState = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// An absent field leaves the property at the enum's default of 0, which is OS_OPEN, so a
        /// request that omits the state reads as asking to open.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"OpenState")]
        public enum OpenState
        {
            [global::ProtoBuf.ProtoEnum(Name=@"OS_OPEN", Value=0)]
            OS_OPEN = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"OS_CLOSE", Value=1)]
            OS_CLOSE = 1
        }
    }
}
