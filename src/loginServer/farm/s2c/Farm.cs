/*
 * Declares the farm replies from the login server and the records nested inside them. FarmConfig
 * bundles the creature kinds (Monster), feed items (FeedItem) and levels (Exp) with a base sell
 * price. Farm holds a farm's owner, exp and open state, and UserMonster holds one creature in a
 * hole. Both are reused inside MyFarmInfo and ViewFarm, and UserMonster again in BuyMonster.
 * ViewFarm and the action replies start with a required nested RetCode and an optional msg before
 * their payload, and MyFarmFeedRecord gathers FeedRecord entries. protobuf-net writes nested
 * records length-prefixed and repeated ones as one tagged entry per item.
 */
namespace loginServer.farm.s2c
{
    /// <summary>
    /// A creature kind on sale.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Monster")]
    public class Monster : global::ProtoBuf.IExtensible
    {
        public Monster() {}

        private int _id;
        /// <summary>
        /// Tag 1 of the kind, written as a varint int: any id from 0 to 127 costs one value byte,
        /// and 0 cannot be told apart from an absent id.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _name = "";
        /// <summary>
        /// The DefaultValue lets an empty name be skipped on write. The initializer on the field
        /// makes a missing name read back as "" rather than null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _baseWeight;
        /// <summary>
        /// baseWeight and maxWeight are separate ints. Nothing in this class keeps baseWeight at or
        /// below maxWeight, so a reader gets whatever pair the sender wrote.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"baseWeight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int baseWeight
        {
            get { return _baseWeight; }
            set { _baseWeight = value; }
        }

        private int _maxWeight;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"maxWeight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxWeight
        {
            get { return _maxWeight; }
            set { _maxWeight = value; }
        }

        private int _buyVip;
        /// <summary>
        /// With no DefaultValue attribute, protobuf-net treats 0 as the implicit default, so a
        /// buyVip of 0 costs no bytes and reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"buyVip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buyVip
        {
            get { return _buyVip; }
            set { _buyVip = value; }
        }

        private long _price;
        /// <summary>
        /// A long, unlike the weights. A price of 100000 takes three value bytes after its tag, and
        /// values past the 32-bit range still fit.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long price
        {
            get { return _price; }
            set { _price = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Every class in this namespace keeps its unknown fields here, so a reply from a peer with
        /// extra fields can be read and written back without losing them. The storage is only made
        /// when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A feed item: what one unit adds, and the least that can be fed.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FeedItem")]
    public class FeedItem : global::ProtoBuf.IExtensible
    {
        public FeedItem() {}

        private int _itemID;
        /// <summary>
        /// The item id sits at tag 1 here, at tag 4 in the c2s FeedMonster request and at tag 6 in
        /// FeedRecord. Only the value is shared between them, not the tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemID
        {
            get { return _itemID; }
            set { _itemID = value; }
        }

        private int _addExp;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"addExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int addExp
        {
            get { return _addExp; }
            set { _addExp = value; }
        }

        private int _addWeight;
        /// <summary>
        /// addExp and addWeight are per-unit ints at tags 2 and 3. Any multiplying by an amount
        /// happens outside this class, which only carries them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"addWeight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int addWeight
        {
            get { return _addWeight; }
            set { _addWeight = value; }
        }

        private int _minNum;
        /// <summary>
        /// Carried as an int for a reader to compare with a feed amount. The class accepts any
        /// value, including 0 or negatives.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"minNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int minNum
        {
            get { return _minNum; }
            set { _minNum = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A farm level: the exp it reaches up to, and the holes open at it.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Exp")]
    public class Exp : global::ProtoBuf.IExtensible
    {
        public Exp() {}

        private int _level;
        /// <summary>
        /// protobuf-net keeps expList entries in the order they were written, so any ordering by
        /// level is whatever the sender produced.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private int _maxExp;
        /// <summary>
        /// An int threshold. This class does not relate it to the level before it, so it holds
        /// whatever bound the sender set for this level.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"maxExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxExp
        {
            get { return _maxExp; }
            set { _maxExp = value; }
        }

        /// <summary>
        /// Not packed, so each hole id is its own tagged entry: holes 1, 2 and 3 take two bytes
        /// each (tag 0x18 and the value), six in all. The list is read-only and created with the
        /// object, so reading into an existing Exp appends rather than replaces.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _holeID = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(3, Name=@"holeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> holeID
        {
            get { return _holeID; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// The farm configuration: creatures, feed items, levels and the base sell price per weight.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FarmConfig")]
    public class FarmConfig : global::ProtoBuf.IExtensible
    {
        public FarmConfig() {}

        private readonly global::System.Collections.Generic.List<loginServer.farm.s2c.Monster> _mList = new global::System.Collections.Generic.List<loginServer.farm.s2c.Monster>();
        /// <summary>
        /// A getter-only list that protobuf-net fills in place. An empty list writes nothing and
        /// reads back empty, never null. Each Monster goes out as a separate length-prefixed entry
        /// under tag 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"mList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<loginServer.farm.s2c.Monster> mList
        {
            get { return _mList; }
        }

        private readonly global::System.Collections.Generic.List<loginServer.farm.s2c.FeedItem> _feedList = new global::System.Collections.Generic.List<loginServer.farm.s2c.FeedItem>();
        /// <summary>
        /// Tag 2, with one length-prefixed FeedItem per entry. The same fill-in-place and
        /// empty-list rules as mList apply.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"feedList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<loginServer.farm.s2c.FeedItem> feedList
        {
            get { return _feedList; }
        }

        private readonly global::System.Collections.Generic.List<loginServer.farm.s2c.Exp> _expList = new global::System.Collections.Generic.List<loginServer.farm.s2c.Exp>();
        /// <summary>
        /// Tag 3. Each Exp is nested with its own repeated holeID entries inside its length prefix.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"expList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<loginServer.farm.s2c.Exp> expList
        {
            get { return _expList; }
        }

        private long _sealBasePrice;
        /// <summary>
        /// A long at tag 4, after the three lists. As with every optional number here, 0 and absent
        /// read the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sealBasePrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long sealBasePrice
        {
            get { return _sealBasePrice; }
            set { _sealBasePrice = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A farm's owner and state; openState 0 is open to visitors, 1 private.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Farm")]
    public class Farm : global::ProtoBuf.IExtensible
    {
        public Farm() {}

        private long _gameID;
        /// <summary>
        /// A long owner id, the same width as ViewFarm.gameID and FeedMonster.targetGameID in the
        /// c2s requests, so ids pass between them without narrowing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gameID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long gameID
        {
            get { return _gameID; }
            set { _gameID = value; }
        }

        private string _nickName = "";
        /// <summary>
        /// An empty nickname is skipped on write and reads back as "", so a farm with no name and
        /// one whose name field was dropped look the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nickName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string nickName
        {
            get { return _nickName; }
            set { _nickName = value; }
        }

        private int _faceID;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"faceID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int faceID
        {
            get { return _faceID; }
            set { _faceID = value; }
        }

        private int _memberOrder;
        /// <summary>
        /// Sent as an int with no range check. The same name appears in the c2s DoVipScoreAward,
        /// but in a different namespace and message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"memberOrder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int memberOrder
        {
            get { return _memberOrder; }
            set { _memberOrder = value; }
        }

        private int _exp;
        /// <summary>
        /// A plain int total. This class has no link to FarmConfig, so matching it against the Exp
        /// entries is left to the reader.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        private int _openState;
        /// <summary>
        /// An int rather than the OpenState enum of the c2s operateOpenState. Both are varints, so
        /// 0 and 1 line up, and any other int is taken as written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"openState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int openState
        {
            get { return _openState; }
            set { _openState = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A creature in a hole.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserMonster")]
    public class UserMonster : global::ProtoBuf.IExtensible
    {
        public UserMonster() {}

        private int _monsterID;
        /// <summary>
        /// Tags 1 and 2 carry kind and hole in the same order as the c2s BuyMonster request, then
        /// weight and name follow at tags 3 and 4.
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

        private int _weight;
        /// <summary>
        /// Same int width as Monster.baseWeight and maxWeight. The class does not clamp it to
        /// maxWeight.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int weight
        {
            get { return _weight; }
            set { _weight = value; }
        }

        private string _name = "";
        /// <summary>
        /// Same empty-string rule as Monster.name. This copy travels with each creature, apart from
        /// the kind's entry in FarmConfig.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// The player's own farm.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MyFarmInfo")]
    public class MyFarmInfo : global::ProtoBuf.IExtensible
    {
        public MyFarmInfo() {}

        private Farm _info;
        /// <summary>
        /// MyFarmInfo has no result code, so a null info after reading is the only sign the Farm
        /// part was not sent. Callers must null-check it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Farm info
        {
            get { return _info; }
            set { _info = value; }
        }

        private readonly global::System.Collections.Generic.List<loginServer.farm.s2c.UserMonster> _list = new global::System.Collections.Generic.List<loginServer.farm.s2c.UserMonster>();
        /// <summary>
        /// One length-prefixed UserMonster per creature under tag 2. A farm with no creatures sends
        /// no entries and reads back as an empty list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<loginServer.farm.s2c.UserMonster> list
        {
            get { return _list; }
        }

        private int _addExp;
        /// <summary>
        /// An int at tag 3, after the list, read as 0 when the reply leaves it out.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"addExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int addExp
        {
            get { return _addExp; }
            set { _addExp = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A visited farm.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ViewFarm")]
    public class ViewFarm : global::ProtoBuf.IExtensible
    {
        public ViewFarm() {}

        private ViewFarm.RetCode _code;
        /// <summary>
        /// Required, so even an RC_OK (0) reply carries the code. Check it before using info or
        /// list, which are optional and may be missing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ViewFarm.RetCode code
        {
            get { return _code; }
            set { _code = value; }
        }

        private string _msg = "";
        /// <summary>
        /// Every msg in these replies defaults to "" and is left off the wire when empty, so a
        /// reader never sees null there.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }

        private Farm _info;
        /// <summary>
        /// info and list sit at tags 3 and 4 here, two higher than in MyFarmInfo because code and
        /// msg come first. The bytes of one reply therefore cannot be read as the other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Farm info
        {
            get { return _info; }
            set { _info = value; }
        }

        private readonly global::System.Collections.Generic.List<loginServer.farm.s2c.UserMonster> _list = new global::System.Collections.Generic.List<loginServer.farm.s2c.UserMonster>();
        [global::ProtoBuf.ProtoMember(4, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<loginServer.farm.s2c.UserMonster> list
        {
            get { return _list; }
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

    /// <summary>
    /// The bought creature and the exp the buy gave.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuyMonster")]
    public class BuyMonster : global::ProtoBuf.IExtensible
    {
        public BuyMonster() {}

        private BuyMonster.RetCode _code;
        /// <summary>
        /// A required code at tag 1, written even when it is RC_OK, as in every reply in this
        /// namespace that has a RetCode.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public BuyMonster.RetCode code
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

        private UserMonster _monster;
        /// <summary>
        /// A nested UserMonster, null when the field is absent. Check code and test for null before
        /// reading it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"monster", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public UserMonster monster
        {
            get { return _monster; }
            set { _monster = value; }
        }

        private int _exp;
        /// <summary>
        /// An int at tag 4, a separate field from the addExp that MyFarmInfo carries at tag 3.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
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

    /// <summary>
    /// The sold creature.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SealMonster")]
    public class SealMonster : global::ProtoBuf.IExtensible
    {
        public SealMonster() {}

        private SealMonster.RetCode _code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public SealMonster.RetCode code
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

        private int _monsterID;
        /// <summary>
        /// monsterID and holeID follow code and msg at tags 3 and 4, two above their tags in the
        /// c2s SealMonster request.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"monsterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int monsterID
        {
            get { return _monsterID; }
            set { _monsterID = value; }
        }

        private int _holeID;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"holeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int holeID
        {
            get { return _holeID; }
            set { _holeID = value; }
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

    /// <summary>
    /// What a feeding added; upGradeMonsterID is the kind it grew into, 0 if none.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FeedMonster")]
    public class FeedMonster : global::ProtoBuf.IExtensible
    {
        public FeedMonster() {}

        private FeedMonster.RetCode _code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public FeedMonster.RetCode code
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

        private int _holeID;
        /// <summary>
        /// holeID comes before monsterID here, the reverse of the c2s FeedMonster request. The
        /// tags, not the property order, decide which value is which.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"holeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int holeID
        {
            get { return _holeID; }
            set { _holeID = value; }
        }

        private int _monsterID;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"monsterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int monsterID
        {
            get { return _monsterID; }
            set { _monsterID = value; }
        }

        private int _upGradeMonsterID;
        /// <summary>
        /// Tag 5, separate from monsterID at tag 4, so one reply can report both the fed kind and
        /// another kind.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"upGradeMonsterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int upGradeMonsterID
        {
            get { return _upGradeMonsterID; }
            set { _upGradeMonsterID = value; }
        }

        private int _addWeight;
        /// <summary>
        /// addWeight and addExp are ints at tags 6 and 7. They share names with the per-unit fields
        /// of FeedItem but are carried in a different message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"addWeight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int addWeight
        {
            get { return _addWeight; }
            set { _addWeight = value; }
        }

        private int _addExp;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"addExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int addExp
        {
            get { return _addExp; }
            set { _addExp = value; }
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

    /// <summary>
    /// One feeding: who fed whom, with what, when (Unix seconds).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FeedRecord")]
    public class FeedRecord : global::ProtoBuf.IExtensible
    {
        public FeedRecord() {}

        private long _sendGameID;
        /// <summary>
        /// Sender and receiver each get a long id and a name. The ids are tags 1 and 3 and the
        /// names tags 2 and 4, so the two pairs interleave on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sendGameID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long sendGameID
        {
            get { return _sendGameID; }
            set { _sendGameID = value; }
        }

        private string _sendName = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sendName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sendName
        {
            get { return _sendName; }
            set { _sendName = value; }
        }

        private long _receiveGameID;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"receiveGameID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long receiveGameID
        {
            get { return _receiveGameID; }
            set { _receiveGameID = value; }
        }

        private string _receiveName = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"receiveName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string receiveName
        {
            get { return _receiveName; }
            set { _receiveName = value; }
        }

        private int _sendNum;
        /// <summary>
        /// sendNum is the fed amount at tag 5 and feedItemID the item at tag 6. Both are plain ints
        /// with no check.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"sendNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sendNum
        {
            get { return _sendNum; }
            set { _sendNum = value; }
        }

        private int _feedItemID;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"feedItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int feedItemID
        {
            get { return _feedItemID; }
            set { _feedItemID = value; }
        }

        private long _recordTime;
        /// <summary>
        /// A long, so the count of seconds does not overflow where a 32-bit signed count would stop
        /// at 2^31−1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"recordTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long recordTime
        {
            get { return _recordTime; }
            set { _recordTime = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// The feeding record.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MyFarmFeedRecord")]
    public class MyFarmFeedRecord : global::ProtoBuf.IExtensible
    {
        public MyFarmFeedRecord() {}

        private readonly global::System.Collections.Generic.List<loginServer.farm.s2c.FeedRecord> _list = new global::System.Collections.Generic.List<loginServer.farm.s2c.FeedRecord>();
        /// <summary>
        /// Entries come back in the order the sender wrote them. The class neither sorts nor limits
        /// the list, and reading into an existing object appends.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<loginServer.farm.s2c.FeedRecord> list
        {
            get { return _list; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// The farm state after the change.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"operateOpenState")]
    public class operateOpenState : global::ProtoBuf.IExtensible
    {
        public operateOpenState() {}

        private operateOpenState.RetCode _code;
        /// <summary>
        /// A required code at tag 1, then an optional msg and the resulting state as an int at tag
        /// 3.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public operateOpenState.RetCode code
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

        private int _openState;
        /// <summary>
        /// An int, like Farm.openState, whereas the request sent the OpenState enum. An absent
        /// field reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"openState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int openState
        {
            get { return _openState; }
            set { _openState = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// A nested enum, so it is a separate type from the RetCode of the other replies even
        /// though both values match.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"RetCode")]
        public enum RetCode
        {
            [global::ProtoBuf.ProtoEnum(Name=@"RC_OK", Value=0)]
            RC_OK = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"RC_ERROR", Value=1)]
            RC_ERROR = 1
        }
    }

    /// <summary>
    /// Named by the feed widget; carries nothing.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetHoles")]
    public class GetHoles : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// No members, so the body is zero bytes. Only the unknown-field storage below can hold
        /// anything read into it.
        /// </summary>
        public GetHoles() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
