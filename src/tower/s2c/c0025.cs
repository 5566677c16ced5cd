/*
 * Defines the server-to-client protobuf contracts of the tower game: a GameConfig listing
 * MonsterItem kinds and a hole ID range, scene entry and scene switch messages carrying Monster
 * lists, and per-seat events for firing, catching monsters, bullet compensation, score changes and
 * a final settlement. MonsterItem and Monster appear here nested inside GameConfig, SwitchScene
 * and CatchMonster, while the other classes stand as whole messages. Seats are identified by
 * chairID and monster instances by monster IDs. Each class is a data holder with no logic;
 * protobuf-net reads and writes them by tag number, so tags must stay fixed for both peers to
 * agree.
 */
namespace tower.s2c
{
    /// <summary>
    /// One monster kind inside GameConfig's monsterList. Six of its seven fields are required and
    /// therefore always written, even when 0; only name is optional.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MonsterItem")]
    public class MonsterItem : global::ProtoBuf.IExtensible
    {
        public MonsterItem() {}
        
        private int _monsterKindID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"monsterKindID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int monsterKindID
        {
            get { return _monsterKindID; }
            set { _monsterKindID = value; }
        }

        private int _speed;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int speed
        {
            get { return _speed; }
            set { _speed = value; }
        }

        /// <summary>
        /// Starts as "" and carries DefaultValue "", so an empty name is not written and a message
        /// without tag 3 reads back as empty rather than null.
        /// </summary>
        private string _name = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// liveTime and holdTime are required ints with no unit given in the contract; both are
        /// written even at 0.
        /// </summary>
        private int _liveTime;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"liveTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int liveTime
        {
            get { return _liveTime; }
            set { _liveTime = value; }
        }

        private int _holdTime;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"holdTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int holdTime
        {
            get { return _holdTime; }
            set { _holdTime = value; }
        }

        private int _minMulti;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"minMulti", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int minMulti
        {
            get { return _minMulti; }
            set { _minMulti = value; }
        }

        /// <summary>
        /// minMulti and maxMulti are separate required ints; nothing here checks that minMulti is
        /// at most maxMulti, so receivers get whatever pair the sender set.
        /// </summary>
        private int _maxMulti;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"maxMulti", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxMulti
        {
            get { return _maxMulti; }
            set { _maxMulti = value; }
        }

        /// <summary>
        /// Buffer for fields whose tags this class does not declare; protobuf-net fills it on read
        /// and writes it back out, and GetExtensionObject allocates it only when called with
        /// createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Game setup message holding the monster kinds and a hole ID pair. Tag 2 is not declared, so
    /// if a peer sends a field 2 it maps to no property and ends up in the extension buffer.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameConfig")]
    public class GameConfig : global::ProtoBuf.IExtensible
    {
        public GameConfig() {}
        
        /// <summary>
        /// The list is readonly and created up front, so monsterList is never null; having no
        /// setter, it gets decoded items added into this same instance, and an empty list puts
        /// nothing on the wire. Each item is written as its own length-delimited tag 1 entry.
        /// </summary>
        private readonly global::System.Collections.Generic.List<tower.s2c.MonsterItem> _monsterList = new global::System.Collections.Generic.List<tower.s2c.MonsterItem>();
        [global::ProtoBuf.ProtoMember(1, Name=@"monsterList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<tower.s2c.MonsterItem> monsterList
        {
            get { return _monsterList; }
        }

        /// <summary>
        /// minHoleID and maxHoleID are both required and written even when 0; their order is not
        /// checked here.
        /// </summary>
        private int _minHoleID;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"minHoleID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int minHoleID
        {
            get { return _minHoleID; }
            set { _minHoleID = value; }
        }

        private int _maxHoleID;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"maxHoleID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxHoleID
        {
            get { return _maxHoleID; }
            set { _maxHoleID = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Settlement message. Only result is required; score, multi, memberOrder, sceneID and useTime
    /// default to 0 and are omitted at 0, so a FinalCalc with result 1 and everything else 0
    /// encodes as just the two bytes 0x08 0x01.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FinalCalc")]
    public class FinalCalc : global::ProtoBuf.IExtensible
    {
        public FinalCalc() {}
        
        private int _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }

        private long _score = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long score
        {
            get { return _score; }
            set { _score = value; }
        }

        /// <summary>
        /// A float written as a fixed 4-byte value, unlike CatchMonster.multi, which is an int
        /// varint; it can carry fractions, and 0.0 is left off the wire as the default.
        /// </summary>
        private float _multi = default(float);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"multi", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float multi
        {
            get { return _multi; }
            set { _multi = value; }
        }

        private int _memberOrder = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"memberOrder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int memberOrder
        {
            get { return _memberOrder; }
            set { _memberOrder = value; }
        }

        /// <summary>
        /// Optional here, unlike in InScene and SwitchScene where sceneID is required, so a
        /// FinalCalc for scene 0 carries no tag 5.
        /// </summary>
        private int _sceneID = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"sceneID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int sceneID
        {
            get { return _sceneID; }
            set { _sceneID = value; }
        }

        private int _useTime = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"useTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int useTime
        {
            get { return _useTime; }
            set { _useTime = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Answer to entering a scene: a result code, an optional message, and the scene ID, which is
    /// required and written even when 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"InScene")]
    public class InScene : global::ProtoBuf.IExtensible
    {
        public InScene() {}
        
        /// <summary>
        /// Required and always written; _code starts as 0, which matches neither RetCode member, so
        /// a value has to be assigned for code to hold a named result.
        /// </summary>
        private tower.s2c.InScene.RetCode _code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public tower.s2c.InScene.RetCode code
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

        private int _sceneID;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"sceneID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sceneID
        {
            get { return _sceneID; }
            set { _sceneID = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Shares its proto name with the RetCode in DoVipScoreAward but not its values: here 1 is
        /// RC_OK and 2 is RC_ERROR, there 0 is RC_OK and 1 is RC_ERROR, so a raw 1 means opposite
        /// outcomes in the two messages.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"RetCode")]
        public enum RetCode
        {

            [global::ProtoBuf.ProtoEnum(Name=@"RC_OK", Value=1)]
            RC_OK = 1,
            [global::ProtoBuf.ProtoEnum(Name=@"RC_ERROR", Value=2)]
            RC_ERROR = 2
        }

    }

    /// <summary>
    /// A monster instance. monsterKindID, monsterID and pathID are required and always sent;
    /// usedTime is optional and omitted at 0, so a monster with usedTime 0 costs no bytes for that
    /// field.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Monster")]
    public class Monster : global::ProtoBuf.IExtensible
    {
        public Monster() {}
        
        private int _monsterKindID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"monsterKindID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int monsterKindID
        {
            get { return _monsterKindID; }
            set { _monsterKindID = value; }
        }

        private int _monsterID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"monsterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int monsterID
        {
            get { return _monsterID; }
            set { _monsterID = value; }
        }

        private int _usedTime = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"usedTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int usedTime
        {
            get { return _usedTime; }
            set { _usedTime = value; }
        }

        private int _pathID;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"pathID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pathID
        {
            get { return _pathID; }
            set { _pathID = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Scene change with a required sceneID and maxLiveTime and a list of Monster entries. The list
    /// follows the same readonly, add-into-existing rule as GameConfig.monsterList, so a receiver
    /// gets an empty list, not null, when no monsters are sent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SwitchScene")]
    public class SwitchScene : global::ProtoBuf.IExtensible
    {
        public SwitchScene() {}
        
        private int _sceneID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"sceneID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sceneID
        {
            get { return _sceneID; }
            set { _sceneID = value; }
        }

        private readonly global::System.Collections.Generic.List<tower.s2c.Monster> _monsterList = new global::System.Collections.Generic.List<tower.s2c.Monster>();
        [global::ProtoBuf.ProtoMember(2, Name=@"monsterList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<tower.s2c.Monster> monsterList
        {
            get { return _monsterList; }
        }

        private int _maxLiveTime;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"maxLiveTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxLiveTime
        {
            get { return _maxLiveTime; }
            set { _maxLiveTime = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// One shot from one seat. All six fields are required, so every UserFire carries all of them;
    /// lockMonsterID is written even when 0, so its absence never carries meaning.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserFire")]
    public class UserFire : global::ProtoBuf.IExtensible
    {
        public UserFire() {}
        
        private int _emplacementID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"emplacementID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int emplacementID
        {
            get { return _emplacementID; }
            set { _emplacementID = value; }
        }

        private int _bulletID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"bulletID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bulletID
        {
            get { return _bulletID; }
            set { _bulletID = value; }
        }

        /// <summary>
        /// chairID names the seat here and in CatchMonster, BulletCompensate and ChangeUserScore;
        /// it is tag 1 in those three but tag 3 here.
        /// </summary>
        private int _chairID;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"chairID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int chairID
        {
            get { return _chairID; }
            set { _chairID = value; }
        }

        private int _pathID;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"pathID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pathID
        {
            get { return _pathID; }
            set { _pathID = value; }
        }

        /// <summary>
        /// An int varint in TwosComplement form: values from 0 to 127 take 1 byte, while a negative
        /// value would take 10.
        /// </summary>
        private int _bulletMultiple;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"bulletMultiple", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bulletMultiple
        {
            get { return _bulletMultiple; }
            set { _bulletMultiple = value; }
        }

        private int _lockMonsterID;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"lockMonsterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lockMonsterID
        {
            get { return _lockMonsterID; }
            set { _lockMonsterID = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Outcome of a catch for one seat: the caught Monster as a nested message, score and multi as
    /// required values, and present, baojiNum and hitType as optional values that default to 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CatchMonster")]
    public class CatchMonster : global::ProtoBuf.IExtensible
    {
        public CatchMonster() {}
        
        private int _chairID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"chairID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int chairID
        {
            get { return _chairID; }
            set { _chairID = value; }
        }

        /// <summary>
        /// Required nested message written as a length-delimited tag 2 entry with its own fields
        /// inside. The backing field has no initializer, so a new CatchMonster holds null here
        /// until a Monster is assigned.
        /// </summary>
        private tower.s2c.Monster _monster;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"monster", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public tower.s2c.Monster monster
        {
            get { return _monster; }
            set { _monster = value; }
        }

        /// <summary>
        /// A long varint: a score of 1000 takes 2 bytes, a negative score 10.
        /// </summary>
        private long _score;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long score
        {
            get { return _score; }
            set { _score = value; }
        }

        private int _multi;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"multi", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int multi
        {
            get { return _multi; }
            set { _multi = value; }
        }

        /// <summary>
        /// present, baojiNum and hitType are left off the wire at 0, so a catch with none of them
        /// set sends only tags 1 to 4.
        /// </summary>
        private long _present = default(long);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"present", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long present
        {
            get { return _present; }
            set { _present = value; }
        }

        private int _baojiNum = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"baojiNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int baojiNum
        {
            get { return _baojiNum; }
            set { _baojiNum = value; }
        }

        private int _hitType = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"hitType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int hitType
        {
            get { return _hitType; }
            set { _hitType = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Credits one seat with compensateScore; both fields are required, so a compensation of 0 is
    /// still sent explicitly.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BulletCompensate")]
    public class BulletCompensate : global::ProtoBuf.IExtensible
    {
        public BulletCompensate() {}
        
        private int _chairID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"chairID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int chairID
        {
            get { return _chairID; }
            set { _chairID = value; }
        }

        private long _compensateScore;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"compensateScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long compensateScore
        {
            get { return _compensateScore; }
            set { _compensateScore = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries one seat's chairID and a long score, both required. The wire bytes hold no contract
    /// name, so a ChangeUserScore and a BulletCompensate with the same values encode to identical
    /// bytes, and which one is meant is decided outside these classes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChangeUserScore")]
    public class ChangeUserScore : global::ProtoBuf.IExtensible
    {
        public ChangeUserScore() {}
        
        private int _chairID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"chairID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int chairID
        {
            get { return _chairID; }
            set { _chairID = value; }
        }

        private long _score;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long score
        {
            get { return _score; }
            set { _score = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
