/*
 * Protocol Buffers contracts, serialized with protobuf-net, for requests a client sends about a
 * table: taking a chair, leaving it, and a global look-on option. UserSitDown and UserStandUp
 * repeat the class and contract names of the s2c replies, so only the namespace tells a request
 * from a reply.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace gameServer.table.c2s
{
  [Serializable, ProtoContract(Name = @"UserSitDown")]
  public class UserSitDown : IExtensible
  {
    private int _tableID;	 //table的ID
    /// <summary>
    /// Both ids are required, so they are written even when 0. Under TwosComplement a negative id
    /// takes ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"tableID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tableID
    {
      get { return _tableID; }
      set { _tableID = value; }
    }

    private int _chairID;	 //chairID
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"chairID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int chairID
    {
      get { return _chairID; }
      set { _chairID = value; }
    }

    //如果桌子是密码形式，则服务器认为该字段为密码,目前服务器认为该字段为验证码
    private string _password = "";
    /// <summary>
    /// This is optional with a default of "". An empty value is left off the wire, and an absent
    /// one reads back as "" because the initializer matches the DefaultValue.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string password
    {
      get { return _password; }
      set { _password = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  //全局游戏选项
  [Serializable, ProtoContract(Name = @"GameOption")]
  public class GameOption : IExtensible
  {
    //是否允许旁观
    private bool _isAllowLookon;
    /// <summary>
    /// This is required, so false is still sent as 08 00 instead of being skipped.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"isAllowLookon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isAllowLookon
    {
      get { return _isAllowLookon; }
      set { _isAllowLookon = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// It has no fields and serializes to zero bytes, so it carries no data of its own.
  /// </summary>
  [Serializable, ProtoContract(Name = @"UserStandUp")]
  public class UserStandUp : IExtensible
  {
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
