/*
 * Declares the server-to-client messages of a hammer room as protobuf-net contracts, from the room
 * setup and the live scene through spawns, catches, refunds, bet and coin changes to a wave switch
 * and the scene end. Monster is the shared record: GameScense, MonsterSpawn and SwitchScene each
 * carry a list of it, and CatchMonster carries one. Command ids follow PDUtils.GetUint, so
 * 0x020004 is GetUint(2, 0, 4). The classes hold no logic; every scalar field is optional and an
 * unset one reads back as zero.
 */
namespace elmetia.s2c
{
    /// <summary>
    /// A seat's hammer.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EmplacementItem")]
    public class EmplacementItem : global::ProtoBuf.IExtensible
    {
        public EmplacementItem() {}

        /// <summary>
        /// Only the id is sent, so GameConfig.emplaceList knows each seat hammer by this number
        /// alone.
        /// </summary>
        private int _emplacementID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"emplacementID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int emplacementID
        {
            get { return _emplacementID; }
            set { _emplacementID = value; }
        }

        /// <summary>
        /// Keeps unknown fields read from the wire; every class below repeats this pattern, and
        /// without it such fields would be dropped on re-encode.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// The room setup: monster kinds, hammers and the bet range (0x020001).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameConfig")]
    public class GameConfig : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A new GameConfig starts with empty monsterList and emplaceList and both bounds at zero;
        /// decoding fills this same instance.
        /// </summary>
        public GameConfig() {}

        /// <summary>
        /// Readonly with a getter only, so protobuf-net fills it by adding to this instance; the
        /// list is never null, and decoding into an object that already holds entries appends to
        /// them rather than replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<elmetia.s2c.MonsterItem> _monsterList = new global::System.Collections.Generic.List<elmetia.s2c.MonsterItem>();
        [global::ProtoBuf.ProtoMember(1, Name=@"monsterList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<elmetia.s2c.MonsterItem> monsterList
        {
            get { return _monsterList; }
        }

        /// <summary>
        /// Entries are kept in the order and number they arrive; a List does no de-duplication, so
        /// two items with the same emplacementID stay two items.
        /// </summary>
        private readonly global::System.Collections.Generic.List<elmetia.s2c.EmplacementItem> _emplaceList = new global::System.Collections.Generic.List<elmetia.s2c.EmplacementItem>();
        [global::ProtoBuf.ProtoMember(2, Name=@"emplaceList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<elmetia.s2c.EmplacementItem> emplaceList
        {
            get { return _emplaceList; }
        }

        /// <summary>
        /// minBullet and maxBullet are separate fields with no relation kept between them here, and
        /// a message that omits either leaves it at zero.
        /// </summary>
        private int _minBullet;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"minBullet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int minBullet
        {
            get { return _minBullet; }
            set { _minBullet = value; }
        }

        private int _maxBullet;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"maxBullet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxBullet
        {
            get { return _maxBullet; }
            set { _maxBullet = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A monster out of a hole (pathID).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Monster")]
    public class Monster : global::ProtoBuf.IExtensible
    {
        public Monster() {}

        /// <summary>
        /// Two ids: monsterKindID for the kind and monsterID for the single monster; neither is
        /// checked for uniqueness by this class.
        /// </summary>
        private int _monsterKindID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"monsterKindID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int monsterKindID
        {
            get { return _monsterKindID; }
            set { _monsterKindID = value; }
        }

        private int _monsterID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"monsterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int monsterID
        {
            get { return _monsterID; }
            set { _monsterID = value; }
        }

        /// <summary>
        /// usedTime is copied as sent with no clamp or conversion; a zero and a missing field read
        /// the same.
        /// </summary>
        private int _usedTime;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"usedTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int usedTime
        {
            get { return _usedTime; }
            set { _usedTime = value; }
        }

        /// <summary>
        /// pathID is the fourth field here and the third in UserFire, so the two share a name but
        /// not a position on the wire.
        /// </summary>
        private int _pathID;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pathID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
    /// The scene with the monsters out now (0x020002).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameScense")]
    public class GameScense : global::ProtoBuf.IExtensible
    {
        public GameScense() {}

        /// <summary>
        /// Carries the whole set of monsters out now together with a scene id, whereas MonsterSpawn
        /// carries only the ones newly coming out.
        /// </summary>
        private int _scenseID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"scenseID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int scenseID
        {
            get { return _scenseID; }
            set { _scenseID = value; }
        }

        /// <summary>
        /// An empty list writes nothing for field 2, so a scene with no monsters out differs from a
        /// default GameScense only in scenseID and lastScenseTime.
        /// </summary>
        private readonly global::System.Collections.Generic.List<elmetia.s2c.Monster> _list = new global::System.Collections.Generic.List<elmetia.s2c.Monster>();
        [global::ProtoBuf.ProtoMember(2, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<elmetia.s2c.Monster> list
        {
            get { return _list; }
        }

        /// <summary>
        /// The scene's single time value; like every int here it is copied with no range check, and
        /// an absent field gives zero.
        /// </summary>
        private int _lastScenseTime;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"lastScenseTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lastScenseTime
        {
            get { return _lastScenseTime; }
            set { _lastScenseTime = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Monsters coming out (0x020003).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MonsterSpawn")]
    public class MonsterSpawn : global::ProtoBuf.IExtensible
    {
        public MonsterSpawn() {}

        /// <summary>
        /// The same Monster list sits at field 1 here and at field 2 in GameScense, so bytes of one
        /// message will not decode as the other.
        /// </summary>
        private readonly global::System.Collections.Generic.List<elmetia.s2c.Monster> _list = new global::System.Collections.Generic.List<elmetia.s2c.Monster>();
        [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<elmetia.s2c.Monster> list
        {
            get { return _list; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// An item a catch drops.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CatchItem")]
    public class CatchItem : global::ProtoBuf.IExtensible
    {
        public CatchItem() {}

        /// <summary>
        /// A drop is an item id and a count; stack is a plain int, so nothing here stops a zero or
        /// negative count from coming through.
        /// </summary>
        private int _itemID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemID
        {
            get { return _itemID; }
            set { _itemID = value; }
        }

        private int _stack;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"stack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int stack
        {
            get { return _stack; }
            set { _stack = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A catch and what it pays (0x020004).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CatchMonster")]
    public class CatchMonster : global::ProtoBuf.IExtensible
    {
        public CatchMonster() {}

        /// <summary>
        /// Keyed by chairID, as are BulletCompensate, ChangeBullet and ChangeUserScore, while the
        /// client requests in elmetia.c2s name an emplacementID instead.
        /// </summary>
        private int _chairID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chairID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int chairID
        {
            get { return _chairID; }
            set { _chairID = value; }
        }

        /// <summary>
        /// Null when field 2 is missing, since there is no initializer and the default is null; a
        /// reader must check it before using monster.monsterID.
        /// </summary>
        private Monster _monster;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"monster", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Monster monster
        {
            get { return _monster; }
            set { _monster = value; }
        }

        /// <summary>
        /// score and present are longs, so amounts above int.MaxValue (2,147,483,647) go through;
        /// multi stays an int.
        /// </summary>
        private long _score;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long score
        {
            get { return _score; }
            set { _score = value; }
        }

        private int _multi;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"multi", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int multi
        {
            get { return _multi; }
            set { _multi = value; }
        }

        /// <summary>
        /// Matches UserScore.present in name and type but sits at field 5 here and at field 4
        /// there.
        /// </summary>
        private long _present;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"present", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long present
        {
            get { return _present; }
            set { _present = value; }
        }

        /// <summary>
        /// A catch without drops has an empty, never null, itemList, and a CatchItem listed twice
        /// with one itemID stays two entries.
        /// </summary>
        private readonly global::System.Collections.Generic.List<elmetia.s2c.CatchItem> _itemList = new global::System.Collections.Generic.List<elmetia.s2c.CatchItem>();
        [global::ProtoBuf.ProtoMember(6, Name=@"itemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<elmetia.s2c.CatchItem> itemList
        {
            get { return _itemList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Coins given back for hits that caught nothing (0x020005).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BulletCompensate")]
    public class BulletCompensate : global::ProtoBuf.IExtensible
    {
        public BulletCompensate() {}

        /// <summary>
        /// Gives only the seat and the amount; nothing in the message links the refund to the hits
        /// it covers.
        /// </summary>
        private int _chairID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chairID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int chairID
        {
            get { return _chairID; }
            set { _chairID = value; }
        }

        /// <summary>
        /// A zero refund sends only the chair, and a negative compensateScore would cost ten bytes
        /// under TwosComplement.
        /// </summary>
        private long _compensateScore;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"compensateScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
    /// A chair's new bet (0x020006).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChangeBullet")]
    public class ChangeBullet : global::ProtoBuf.IExtensible
    {
        public ChangeBullet() {}

        /// <summary>
        /// Shares the contract name ChangeBullet with the request in elmetia.c2s but lives in
        /// another namespace; here field 1 is the chair that changed, in the request it is the
        /// emplacementID.
        /// </summary>
        private int _chairID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chairID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int chairID
        {
            get { return _chairID; }
            set { _chairID = value; }
        }

        private int _bulletMultiple;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bulletMultiple", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bulletMultiple
        {
            get { return _bulletMultiple; }
            set { _bulletMultiple = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A chair's coins (0x020007).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChangeUserScore")]
    public class ChangeUserScore : global::ProtoBuf.IExtensible
    {
        public ChangeUserScore() {}

        /// <summary>
        /// Same field numbers and types as BulletCompensate, an int chairID then a long, so the
        /// bytes of one would decode as the other; only the command id tells them apart.
        /// </summary>
        private int _chairID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chairID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int chairID
        {
            get { return _chairID; }
            set { _chairID = value; }
        }

        private long _score;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
    /// A new wave (0x020008).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SwitchScene")]
    public class SwitchScene : global::ProtoBuf.IExtensible
    {
        public SwitchScene() {}

        /// <summary>
        /// maxLiveTime is one value for the whole wave, not per monster, since Monster has no such
        /// field.
        /// </summary>
        private readonly global::System.Collections.Generic.List<elmetia.s2c.Monster> _monsterList = new global::System.Collections.Generic.List<elmetia.s2c.Monster>();
        [global::ProtoBuf.ProtoMember(1, Name=@"monsterList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<elmetia.s2c.Monster> monsterList
        {
            get { return _monsterList; }
        }

        private int _maxLiveTime;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"maxLiveTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
    /// The scene is over (0x020009).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SceneEnd")]
    public class SceneEnd : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Has no fields, so it encodes to zero bytes and the command id 0x020009, GetUint(2, 0,
        /// 9), is the whole signal.
        /// </summary>
        public SceneEnd() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
