#pragma warning disable CS1591, CS0612, CS3021, IDE1006    


namespace platformServer.login.s2c
{
  /// <summary>
  /// Reply to a guest logon. On the wire a message is known only by its field tags (1 code, 2 msg,
  /// 3 sessionID), so renaming a property leaves the format intact, but changing a tag number or a
  /// type breaks peers that read the old layout.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuestLogon")]
  public class GuestLogon : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A new instance holds 0 here, and no RetCode member has that value, because the enum starts
    /// at RC_OK = 1.
    /// </summary>
    private GuestLogon.RetCode _code;
    /// <summary>
    /// TwosComplement writes the enum's number as a plain varint after the key byte 0x08 ((1
    /// &lt;&lt; 3) | wire type 0). For example, RC_INVALID_APPID = 4 goes out as the bytes 08 04.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public GuestLogon.RetCode code
    {
      get { return _code; }
      set { _code = value; }
    }
    /// <summary>
    /// msg starts as the empty string. With DefaultValue("") protobuf-net leaves tag 2 out when the
    /// value equals that default, so an empty msg and an absent one read back the same.
    /// </summary>
    private string _msg = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string msg
    {
      get { return _msg; }
      set { _msg = value; }
    }
    /// <summary>
    /// sessionID has no initializer, so it is null until something sets it, and unlike msg its tag
    /// 3 is marked required.
    /// </summary>
    private string _sessionID;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"sessionID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string sessionID
    {
      get { return _sessionID; }
      set { _sessionID = value; }
    }
    /// <summary>
    /// Stores fields whose tags this class does not declare, so they survive when a message is read
    /// and written again. Through the explicit interface member, protobuf-net creates that store
    /// only when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    /// <summary>
    /// Codes are scoped to their message. RC_LOGIN_CLOSED is 3 here but 6 in PhoneLogon, 4 in
    /// PhoneRegister and 5 in GetCheckNum and ResetPwd, so a raw number means something only
    /// together with the message type it arrived in.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RetCode")]
    public enum RetCode
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_OK", Value=1)]
      RC_OK = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_INVALID_MACHINEID", Value=2)]
      RC_INVALID_MACHINEID = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_LOGIN_CLOSED", Value=3)]
      RC_LOGIN_CLOSED = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_INVALID_APPID", Value=4)]
      RC_INVALID_APPID = 4,
            
      /// <summary>
      /// RC_OTHER is the last value in every RetCode of this file: 5 here and 8 in the other four.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"RC_OTHER", Value=5)]
      RC_OTHER = 5
    }

  }

  /// <summary>
  /// Reply to a phone logon, with the same three tags as GuestLogon. Only its RetCode differs: it
  /// puts RC_PWD_ERROR_MORE, RC_PHONE_INVALID and RC_PWD_ERROR between RC_INVALID_MACHINEID and
  /// RC_LOGIN_CLOSED, which pushes the later codes up to 6, 7 and 8.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PhoneLogon")]
  public class PhoneLogon : global::ProtoBuf.IExtensible
  {
    private PhoneLogon.RetCode _code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public PhoneLogon.RetCode code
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
    private string _sessionID;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"sessionID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string sessionID
    {
      get { return _sessionID; }
      set { _sessionID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    [global::ProtoBuf.ProtoContract(Name=@"RetCode")]
    public enum RetCode
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_OK", Value=1)]
      RC_OK = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_INVALID_MACHINEID", Value=2)]
      RC_INVALID_MACHINEID = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_PWD_ERROR_MORE", Value=3)]
      RC_PWD_ERROR_MORE = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_PHONE_INVALID", Value=4)]
      RC_PHONE_INVALID = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_PWD_ERROR", Value=5)]
      RC_PWD_ERROR = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_LOGIN_CLOSED", Value=6)]
      RC_LOGIN_CLOSED = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_INVALID_APPID", Value=7)]
      RC_INVALID_APPID = 7,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_OTHER", Value=8)]
      RC_OTHER = 8
    }

  }

  /// <summary>
  /// Reply to a phone registration, laid out with the same three tags as the logon replies. Its
  /// RetCode adds RC_PHONE_ISEXIST, RC_NO_CHECKNUM and RC_CHECKNUM_INVALID.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PhoneRegister")]
  public class PhoneRegister : global::ProtoBuf.IExtensible
  {
    private PhoneRegister.RetCode _code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public PhoneRegister.RetCode code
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
    private string _sessionID;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"sessionID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string sessionID
    {
      get { return _sessionID; }
      set { _sessionID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    [global::ProtoBuf.ProtoContract(Name=@"RetCode")]
    public enum RetCode
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_OK", Value=1)]
      RC_OK = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_INVALID_MACHINEID", Value=2)]
      RC_INVALID_MACHINEID = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_PHONE_ISEXIST", Value=3)]
      RC_PHONE_ISEXIST = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_LOGIN_CLOSED", Value=4)]
      RC_LOGIN_CLOSED = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_INVALID_APPID", Value=5)]
      RC_INVALID_APPID = 5,
            
      /// <summary>
      /// RC_NO_CHECKNUM and RC_CHECKNUM_INVALID are 6 and 7 here, but 3 and 4 in ResetPwd.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"RC_NO_CHECKNUM", Value=6)]
      RC_NO_CHECKNUM = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_CHECKNUM_INVALID", Value=7)]
      RC_CHECKNUM_INVALID = 7,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_OTHER", Value=8)]
      RC_OTHER = 8
    }

  }

  /// <summary>
  /// The only reply in this file without a sessionID. It carries just tags 1 and 2, so a reader
  /// gets only code and msg back.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetCheckNum")]
  public class GetCheckNum : global::ProtoBuf.IExtensible
  {
    private GetCheckNum.RetCode _code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public GetCheckNum.RetCode code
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
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    [global::ProtoBuf.ProtoContract(Name=@"RetCode")]
    public enum RetCode
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_OK", Value=1)]
      RC_OK = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_INVALID_MACHINEID", Value=2)]
      RC_INVALID_MACHINEID = 2,
            
      /// <summary>
      /// RC_PHONE_ISEXIST is 3 here, as in PhoneRegister. RC_PHONE_INVALID is 4 here, as in
      /// PhoneLogon, but 7 in ResetPwd.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"RC_PHONE_ISEXIST", Value=3)]
      RC_PHONE_ISEXIST = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_PHONE_INVALID", Value=4)]
      RC_PHONE_INVALID = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_LOGIN_CLOSED", Value=5)]
      RC_LOGIN_CLOSED = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_INVALID_APPID", Value=6)]
      RC_INVALID_APPID = 6,
            
      /// <summary>
      /// RC_CHECKNUM_HAS_SEND appears only in this RetCode.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"RC_CHECKNUM_HAS_SEND", Value=7)]
      RC_CHECKNUM_HAS_SEND = 7,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_OTHER", Value=8)]
      RC_OTHER = 8
    }

  }

  /// <summary>
  /// Reply to a password reset, laid out like the logon replies with code, msg and sessionID at
  /// tags 1 to 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResetPwd")]
  public class ResetPwd : global::ProtoBuf.IExtensible
  {
    private ResetPwd.RetCode _code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ResetPwd.RetCode code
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
    private string _sessionID;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"sessionID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string sessionID
    {
      get { return _sessionID; }
      set { _sessionID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    [global::ProtoBuf.ProtoContract(Name=@"RetCode")]
    public enum RetCode
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_OK", Value=1)]
      RC_OK = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_INVALID_MACHINEID", Value=2)]
      RC_INVALID_MACHINEID = 2,
            
      /// <summary>
      /// Here the check-number codes come right after RC_INVALID_MACHINEID, ahead of
      /// RC_LOGIN_CLOSED and RC_INVALID_APPID, unlike the order in PhoneRegister.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"RC_NO_CHECKNUM", Value=3)]
      RC_NO_CHECKNUM = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_CHECKNUM_INVALID", Value=4)]
      RC_CHECKNUM_INVALID = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_LOGIN_CLOSED", Value=5)]
      RC_LOGIN_CLOSED = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_INVALID_APPID", Value=6)]
      RC_INVALID_APPID = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_PHONE_INVALID", Value=7)]
      RC_PHONE_INVALID = 7,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_OTHER", Value=8)]
      RC_OTHER = 8
    }

  }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
