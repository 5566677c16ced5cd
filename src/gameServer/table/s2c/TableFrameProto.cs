/*
 * Protocol Buffers contracts, serialized with protobuf-net, for what the server sends about
 * tables. These cover the results of sit-down and stand-up requests, broadcasts of a user's table,
 * chair and status, broadcasts of game status, and notice that every player has left. Each reply
 * pairs a required result code with an optional message. The status broadcasts carry raw ints, so
 * their meaning comes from whoever fills them in. Every type keeps an extension object for fields
 * it does not recognize.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace gameServer.table.s2c
{
  [Serializable, ProtoContract(Name = @"UserSitDown")]
  public class UserSitDown : IExtensible
  {
    //错误原因, 量化成编码，传给客户端，再根据需求区分好缺少的VIP，缺少的游戏币
    [global::ProtoBuf.ProtoContract(Name=@"RetCode")]
    public enum RetCode
    {
            
      /// <summary>
      /// RC_OK is 1 here, not 0, so every code, success included, is written as a non-zero varint.
      /// This numbering is separate from SendChat's.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"RC_OK", Value=1)]
      RC_OK = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_USER_STATUS_PLAYING", Value=2)]
      RC_USER_STATUS_PLAYING = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_MIN_ENTER_SCORE", Value=3)]
      RC_MIN_ENTER_SCORE = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_MAX_ENTER_SCORE", Value=4)]
      RC_MAX_ENTER_SCORE = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_MIN_ENTER_MEMBER", Value=5)]
      RC_MIN_ENTER_MEMBER = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_MAX_ENTER_MEMBER", Value=6)]
      RC_MAX_ENTER_MEMBER = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_MIN_TABLE_SCORE", Value=7)]
      RC_MIN_TABLE_SCORE = 7,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_ROOM_FULL", Value=8)]
      RC_ROOM_FULL = 8,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_ROOM_CONFIG_FORBID", Value=9)]
      RC_ROOM_CONFIG_FORBID = 9,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_TABLE_GAME_STARTED", Value=10)]
      RC_TABLE_GAME_STARTED = 10,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_CHAIR_ALREADY_TAKEN", Value=11)]
      RC_CHAIR_ALREADY_TAKEN = 11,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_PASSWORD_ERROR", Value=12)]
      RC_PASSWORD_ERROR = 12,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_IP_CONFLICT_WITH_OTHER1", Value=13)]
      RC_IP_CONFLICT_WITH_OTHER1 = 13,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_IP_CONFLICT_WITH_OTHER2", Value=14)]
      RC_IP_CONFLICT_WITH_OTHER2 = 14,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_SAME_IP_EXIST", Value=15)]
      RC_SAME_IP_EXIST = 15,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_USER_LIMIT_FLEE_RATE", Value=16)]
      RC_USER_LIMIT_FLEE_RATE = 16,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_USER_LIMIT_WIN_RATE", Value=17)]
      RC_USER_LIMIT_WIN_RATE = 17,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_USER_LIMIT_SCORE_MAX", Value=18)]
      RC_USER_LIMIT_SCORE_MAX = 18,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_USER_LIMIT_SCORE_MIN", Value=19)]
      RC_USER_LIMIT_SCORE_MIN = 19,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_WAIT_DISTRIBUTE", Value=20)]
      RC_WAIT_DISTRIBUTE = 20,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_TABLE_FRAME_SINK", Value=21)]
      RC_TABLE_FRAME_SINK = 21,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_NOT_MATCH_TIME", Value=22)]
      RC_NOT_MATCH_TIME = 22,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_NOT_VIP", Value=23)]
      RC_NOT_VIP = 23,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_OTHER", Value=24)]
      RC_OTHER = 24
    }
  
    /// <summary>
    /// This is required, so the code is written every time. RC_ROOM_FULL, for example, goes out as
    /// 08 08: key 0x08 for field 1 as a varint, then the value 8.
    /// </summary>
    private RetCode _code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public RetCode code
    {
      get { return _code; }
      set { _code = value; }
    }

    //失败理由
    private string _msg = "";
    /// <summary>
    /// This is optional with a default of "". An empty reason is omitted and an absent one reads
    /// back as "".
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string msg
    {
      get { return _msg; }
      set { _msg = value; }
    }

    /// <summary>
    /// protobuf-net keeps unknown fields here, so a message from a newer peer round-trips without
    /// losing them.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  //广播用户状态
  [Serializable, ProtoContract(Name = @"UserStatus")]
  public class UserStatus : IExtensible
  {
    private int _userID;	 //用户id
    /// <summary>
    /// All four fields are required and written even when zero. For example, userID 5, tableID 2,
    /// chairID 0 and userStatus 1 encode as 08 05 10 02 18 00 20 01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"userID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int userID
    {
      get { return _userID; }
      set { _userID = value; }
    }

    private int _tableID;	 //桌子id
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"tableID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tableID
    {
      get { return _tableID; }
      set { _tableID = value; }
    }

    private int _chairID;	 //位置id
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"chairID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int chairID
    {
      get { return _chairID; }
      set { _chairID = value; }
    }

    private int _userStatus;	 //状态
    /// <summary>
    /// This is a plain int, not an enum, so any value passes through unchecked. Its meaning depends
    /// on the sender.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"userStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int userStatus
    {
      get { return _userStatus; }
      set { _userStatus = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  //广播游戏状态
  [Serializable, ProtoContract(Name = @"GameStatus")]
  public class GameStatus : IExtensible
  {
    private int _gameStatus;	 //游戏状态
    /// <summary>
    /// Like userStatus, this is an unchecked int written on every send because it is required.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gameStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gameStatus
    {
      get { return _gameStatus; }
      set { _gameStatus = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"UserStandUp")]
  public class UserStandUp : IExtensible
  {
    /// <summary>
    /// This is its own nested enum with values 1 to 3. It shares only the names RC_OK and RC_OTHER
    /// with UserSitDown.RetCode, and RC_OTHER is 3 here but 24 there.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RetCode")]
    public enum RetCode
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_OK", Value=1)]
      RC_OK = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_INVALID_TABLE", Value=2)]
      RC_INVALID_TABLE = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_OTHER", Value=3)]
      RC_OTHER = 3
    }
  
    private RetCode _code;
    /// <summary>
    /// This is required, so a stand-up result of RC_OK is still sent as 08 01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public RetCode code
    {
      get { return _code; }
      set { _code = value; }
    }

    /// <summary>
    /// This follows the same rule as the sit-down msg: an empty value is left off the wire and an
    /// absent one reads back as "".
    /// </summary>
    private string _msg = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string msg
    {
      get { return _msg; }
      set { _msg = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  //全部人已离开
  [Serializable, ProtoContract(Name = @"AllPlayerLeft")]
  public class AllPlayerLeft : IExtensible
  {
    /// <summary>
    /// It has no fields, so its serialized body is empty. Anything unrecognized lands in
    /// extensionObject.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
