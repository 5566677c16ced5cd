/*
 * Protocol Buffers contracts, serialized with protobuf-net, for tower data the server sends.
 * TowerRanking bundles today's and yesterday's Item lists, the reader's own rank and level, the
 * pool score and a list of FinishTower records. TowerPoolInfo carries the pool score alone. Item
 * and FinishTower are the repeated entries. Their fields are all optional, with zero or ""
 * defaults, so zero values stay off the wire.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace gameServer.tower.s2c
{
  [Serializable, ProtoContract(Name = @"TowerRanking")]
  public class TowerRanking : IExtensible
  {
    //排行
    private int _myRanking;	 //我的排名
    private int _mySceneNum;	 //我的塔等级
    private long _poolScore;	 //彩池积分
    /// <summary>
    /// The lists are readonly and created up front because their properties lack setters.
    /// protobuf-net appends decoded Items into these instances, and an empty list writes nothing.
    /// </summary>
    private readonly List<Item> _todayList = new List<Item>();	 //今日排行
    private readonly List<Item> _yesterdayList = new List<Item>();	 //昨日排行
    private readonly List<FinishTower> _finishList = new List<FinishTower>();

    /// <summary>
    /// Tags 1, 2 and 6 are repeated fields. Element order in each list is kept on the wire, so
    /// ranking order is whatever the sender put in.
    /// </summary>
    [ProtoMember(1,Name = @"todayList", DataFormat = DataFormat.Default)]
    public List<Item> todayList { get {return _todayList;} }

    [ProtoMember(2,Name = @"yesterdayList", DataFormat = DataFormat.Default)]
    public List<Item> yesterdayList { get {return _yesterdayList;} }

    /// <summary>
    /// This is required, so a rank of 0 is still written.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name = @"myRanking", DataFormat = DataFormat.TwosComplement)]
    public int myRanking { get {return _myRanking;} set {_myRanking = value;} }

    [ProtoMember(4, IsRequired = true, Name = @"mySceneNum", DataFormat = DataFormat.TwosComplement)]
    public int mySceneNum { get {return _mySceneNum;} set {_mySceneNum = value;} }

    /// <summary>
    /// This long is a TwosComplement varint under tag 5 with key 0x28. Large scores cost up to ten
    /// bytes.
    /// </summary>
    [ProtoMember(5, IsRequired = true, Name = @"poolScore", DataFormat = DataFormat.TwosComplement)]
    public long poolScore { get {return _poolScore;} set {_poolScore = value;} }
    //完成玩家列表
    [ProtoMember(6,Name = @"finishList", DataFormat = DataFormat.Default)]
    public List<FinishTower> finishList { get {return _finishList;} }

    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"TowerPoolInfo")]
  public class TowerPoolInfo : IExtensible
  {
    private long _score;
    /// <summary>
    /// This is the same tag and format as poolScore in TowerRanking, but it sits in its own
    /// message.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"score", DataFormat = DataFormat.TwosComplement)]
    public long score { get {return _score;} set {_score = value;} }

    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }


  //排行榜信息
  [Serializable, ProtoContract(Name = @"Item")]
  public class Item : IExtensible
  {
    /// <summary>
    /// The extension field sits before the data fields, which does not affect encoding, since tags
    /// set the wire order.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    private int _userID;	 //玩家id
    /// <summary>
    /// Every Item field is optional with a default of 0 or "", so only non-default values are sent.
    /// An Item with only userID 7 and nickName "ab" encodes as 08 07 22 02 61 62. Absent fields
    /// read back as 0 or "".
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int userID
    {
      get { return _userID; }
      set { _userID = value; }
    }

    private int _sceneNum;	 //塔等级
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sceneNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int sceneNum
    {
      get { return _sceneNum; }
      set { _sceneNum = value; }
    }
    
    private int _lastUseTime;
    /// <summary>
    /// Its unit and epoch are not fixed by this contract; the value is just an int varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"lastUseTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int lastUseTime
    {
      get { return _lastUseTime; }
      set { _lastUseTime = value; }
    }
    
    private string _nickName = "";       //昵称
    [ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"nickName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue("")]
    public string nickName
    {
      get { return _nickName; }
      set { _nickName = value; }
    }

    private long _score;	 //积分
    [ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long score
    {
      get { return _score; }
      set { _score = value; }
    }

    private int _memberOrder;
    [ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"memberOrder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int memberOrder
    {
      get { return _memberOrder; }
      set { _memberOrder = value; }
    }

    private int _gameID;
    [ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"gameID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int gameID
    {
      get { return _gameID; }
      set { _gameID = value; }
    }
    
    private int _platformID;
    [ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"platformID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int platformID
    {
      get { return _platformID; }
      set { _platformID = value; }
    }
    
    private int _finishTime;
    /// <summary>
    /// Tag numbers belong to each message, so finishTime is tag 9 here but tag 3 in FinishTower.
    /// The two must not be mixed when reading raw bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"finishTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int finishTime
    {
      get { return _finishTime; }
      set { _finishTime = value; }
    }

    private int _faceID;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"faceID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int faceID
    {
      get { return _faceID; }
      set { _faceID = value; }
    }
  }

  //完成者信息
  [Serializable, ProtoContract(Name = @"FinishTower")]
  public class FinishTower : IExtensible
  {
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    private int _sceneID;	 //塔id
    /// <summary>
    /// Like Item, every field here is optional with a zero default. A record whose sceneID is 0
    /// puts nothing for that field on the wire.
    /// </summary>
    [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"sceneID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int sceneID
    {
      get { return _sceneID; }
      set { _sceneID = value; }
    }

    private int _useTime;	 //耗时(秒)
    [ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"useTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int useTime
    {
      get { return _useTime; }
      set { _useTime = value; }
    }

    private int _finishTime;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"finishTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int finishTime
    {
      get { return _finishTime; }
      set { _finishTime = value; }
    }
  }

}
