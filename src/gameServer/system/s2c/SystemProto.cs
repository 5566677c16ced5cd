/*
 * Protocol Buffers contracts, serialized with protobuf-net, for chat data the server sends to
 * clients. Chat is one entry with an id and text, ChatConfig carries a repeated list of those
 * entries, and SendChat is a reply holding a result code and a message. The types hold data only
 * and run no logic. Each keeps an extension object, so fields the contract does not know survive a
 * round trip.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace gameServer.system.s2c
{
  [Serializable, ProtoContract(Name = @"Chat")]
  public class Chat : IExtensible
  {
    private int _id;
    /// <summary>
    /// Both Chat fields are required, so protobuf-net writes them even when id is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }

    private string _msg;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string msg
    {
      get { return _msg; }
      set { _msg = value; }
    }

    /// <summary>
    /// protobuf-net stores fields it cannot map here. It creates the object only when asked with
    /// createIfMissing true.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"ChatConfig")]
  public class ChatConfig : IExtensible
  {

    /// <summary>
    /// This is readonly and filled in up front because the property has no setter. protobuf-net
    /// appends decoded entries into this instance, and an empty list puts nothing on the wire.
    /// </summary>
    private readonly List<Chat> _list = new List<Chat>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Chat> list
    {
      get { return _list; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"SendChat")]
  public class SendChat : IExtensible
  {
    /// <summary>
    /// This enum is numbered from 0, unlike the table replies, whose RC_OK is 1.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RetCode")]
    public enum RetCode
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_OK", Value=0)]
      RC_OK = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_ERROR", Value=1)]
      RC_ERROR = 1
    }
  
    /// <summary>
    /// RC_OK is 0 and is also the DefaultValue. A success with an empty msg therefore serializes to
    /// zero bytes, and an absent code reads back as RC_OK. RC_ERROR with an empty msg gives just 08
    /// 01.
    /// </summary>
    private RetCode _code = RetCode.RC_OK;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(RetCode.RC_OK)]
    public RetCode code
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

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
