#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace loginServer.exchange.s2c {

  #region Messages
  /// <summary>
  /// VipAwardInfo is one row of the award list in GetVipScoreAwardInfo. All five fields are
  /// optional ints whose DefaultValue is 0. protobuf-net leaves out any field holding 0, and a
  /// reader that finds the field absent gets 0 back, so a real zero can't be told apart from a
  /// field that was never set.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"VipAwardInfo")]
  public class VipAwardInfo : global::ProtoBuf.IExtensible {

    private int _memberOrder = default(int);
    /// <summary>
    /// Tag 1 with varint wire type gives the key byte 0x08. Under TwosComplement a small value such
    /// as 3 takes one more byte. A negative value such as -1 is sign-extended to 64 bits and takes
    /// ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"memberOrder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int memberOrder {
      get { return _memberOrder; }
      set { _memberOrder = value; }
    }

    private int _maxNum = default(int);
    /// <summary>
    /// Tags here run 1 to 5 in declaration order, but only the numbers matter on the wire. Changing
    /// one breaks reading for any peer that still uses the old number.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"maxNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int maxNum {
      get { return _maxNum; }
      set { _maxNum = value; }
    }

    private int _usedNum = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"usedNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int usedNum {
      get { return _usedNum; }
      set { _usedNum = value; }
    }

    private int _userMaxScore = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"userMaxScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int userMaxScore {
      get { return _userMaxScore; }
      set { _userMaxScore = value; }
    }

    private int _maxAwardScore = default(int);
    /// <summary>
    /// Tag 5 gives the key byte 0x28. A value of 300 then follows as the two varint bytes 0xAC
    /// 0x02, so this field costs three bytes in all.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"maxAwardScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int maxAwardScore {
      get { return _maxAwardScore; }
      set { _maxAwardScore = value; }
    }

    /// <summary>
    /// Holds fields whose tags this class does not declare. They are filled during deserialization
    /// and written back out when the same instance is serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit IExtensible implementation that protobuf-net calls. Extensible.GetExtensionObject
    /// creates the store on first use only when createIfMissing is true; otherwise it returns the
    /// current value, which may still be null. The other classes repeat this same pattern.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// GetVipScoreAwardInfo pairs one required awardType with a list of VipAwardInfo rows.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContractAttribute(Name=@"GetVipScoreAwardInfo")]
  public class GetVipScoreAwardInfo : global::ProtoBuf.IExtensible {

    /// <summary>
    /// The list is readonly and has no setter, so protobuf-net fills it by adding to the existing
    /// instance. Deserializing into an object that already holds rows appends to them rather than
    /// replacing them. An empty list writes nothing, and reading a message without tag 2 leaves an
    /// empty list, never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<VipAwardInfo> _list = new global::System.Collections.Generic.List<VipAwardInfo>();
    /// <summary>
    /// Tag 2 is declared before tag 1 in the class. protobuf-net still writes fields in ascending
    /// tag order, so awardType goes out ahead of the list.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<VipAwardInfo> list {
      get { return _list; }
    }

    private int _awardType;
    /// <summary>
    /// IsRequired = true makes protobuf-net write awardType even when it is 0, so the field is
    /// always on the wire. For zero that is 0x08 0x00.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"awardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int awardType {
      get { return _awardType; }
      set { _awardType = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// DoVipScoreAward carries a RetCode result with msg text, plus score, usedTimes, awardType and
  /// memberOrder. All of its fields are optional and omitted while at their defaults.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContractAttribute(Name=@"DoVipScoreAward")]
  public class DoVipScoreAward : global::ProtoBuf.IExtensible {

    /// <summary>
    /// The code starts as RC_OK and its DefaultValue is RC_OK, so a success result writes no code
    /// field at all. A reader that meets an absent tag 1 sees RC_OK. Only RC_ERROR (1) puts bytes
    /// on the wire: 0x08 0x01.
    /// </summary>
    private DoVipScoreAward.RetCode _code = DoVipScoreAward.RetCode.RC_OK;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(DoVipScoreAward.RetCode.RC_OK)]
    public DoVipScoreAward.RetCode code {
      get { return _code; }
      set { _code = value; }
    }
    /// <summary>
    /// The enum is nested, so its type is DoVipScoreAward.RetCode. This is distinct from
    /// DoExchangeRealItem.RetCode even though both list the same two names and values, and
    /// converting between them needs a cast through int.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RetCode")]
    public enum RetCode {
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_OK", Value=0)]
      RC_OK = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_ERROR", Value=1)]
      RC_ERROR = 1
    }

    /// <summary>
    /// msg starts as "" and matches its DefaultValue, so an empty message is omitted. A non-empty
    /// one is written as UTF-8 bytes behind the key 0x12 and a length prefix.
    /// </summary>
    private string _msg = "";
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string msg {
      get { return _msg; }
      set { _msg = value; }
    }

    /// <summary>
    /// score is a long, so it can hold values past the int limit of 2,147,483,647. The int fields
    /// in these messages cannot.
    /// </summary>
    private long _score = default(long);
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long score {
      get { return _score; }
      set { _score = value; }
    }

    private int _usedTimes = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"usedTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int usedTimes {
      get { return _usedTimes; }
      set { _usedTimes = value; }
    }

    /// <summary>
    /// awardType is optional here (default 0, omitted when 0). In GetVipScoreAwardInfo it is
    /// required. So in this message an award type of 0 reads the same as no value.
    /// </summary>
    private int _awardType = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"awardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int awardType {
      get { return _awardType; }
      set { _awardType = value; }
    }

    private int _memberOrder = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"memberOrder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int memberOrder {
      get { return _memberOrder; }
      set { _memberOrder = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// ShopItem is one shop entry with six required fields. All six are written on every
  /// serialization, even when they are 0.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContractAttribute(Name=@"ShopItem")]
  public class ShopItem : global::ProtoBuf.IExtensible {

    private int _shopID;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"shopID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int shopID {
      get { return _shopID; }
      set { _shopID = value; }
    }

    /// <summary>
    /// Unlike the optional strings elsewhere in these messages, itemName has no initializer and
    /// starts as null. A ShopItem built without setting it therefore carries null rather than "".
    /// </summary>
    private string _itemName;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"itemName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string itemName {
      get { return _itemName; }
      set { _itemName = value; }
    }

    private int _itemType;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"itemType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemType {
      get { return _itemType; }
      set { _itemType = value; }
    }

    private int _itemStack;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"itemStack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemStack {
      get { return _itemStack; }
      set { _itemStack = value; }
    }

    private int _present;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name=@"present", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int present {
      get { return _present; }
      set { _present = value; }
    }

    private int _gameItem;
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true, Name=@"gameItem", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gameItem {
      get { return _gameItem; }
      set { _gameItem = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// RealItemShopInfo wraps a repeated list of ShopItem under tag 1. Each item is framed as its own
  /// length-delimited entry with the key 0x0A.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContractAttribute(Name=@"RealItemShopInfo")]
  public class RealItemShopInfo : global::ProtoBuf.IExtensible {

    /// <summary>
    /// This follows the same get-only list pattern as GetVipScoreAwardInfo.list: reads append, and
    /// an empty list produces no bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ShopItem> _list = new global::System.Collections.Generic.List<ShopItem>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ShopItem> list {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// DoExchangeRealItem carries a RetCode result, msg text and a shopID.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContractAttribute(Name=@"DoExchangeRealItem")]
  public class DoExchangeRealItem : global::ProtoBuf.IExtensible {

    /// <summary>
    /// Here code is required and has no DefaultValue, so it is written even for RC_OK, giving 0x08
    /// 0x00. Compare DoVipScoreAward.code, which leaves RC_OK off the wire.
    /// </summary>
    private DoExchangeRealItem.RetCode _code;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public DoExchangeRealItem.RetCode code {
      get { return _code; }
      set { _code = value; }
    }
    [global::ProtoBuf.ProtoContract(Name=@"RetCode")]
    public enum RetCode {
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_OK", Value=0)]
      RC_OK = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RC_ERROR", Value=1)]
      RC_ERROR = 1
    }

    private string _msg = "";
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string msg {
      get { return _msg; }
      set { _msg = value; }
    }

    /// <summary>
    /// shopID is optional in this message and omitted when 0. ShopItem.shopID and
    /// UserExchangeInfo.shopID are required and always written.
    /// </summary>
    private int _shopID = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"shopID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int shopID {
      get { return _shopID; }
      set { _shopID = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// UserExchangeInfo is one record of MyShopRealItemRecord. shopID and state are required. The
  /// three strings and exchangeTime are optional and left out while empty or 0.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContractAttribute(Name=@"UserExchangeInfo")]
  public class UserExchangeInfo : global::ProtoBuf.IExtensible {

    private int _shopID;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"shopID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int shopID {
      get { return _shopID; }
      set { _shopID = value; }
    }

    /// <summary>
    /// realName, phoneNumber and address all start as "" and share the DefaultValue "". Each is
    /// omitted while empty and reads back as "" when absent.
    /// </summary>
    private string _realName = "";
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"realName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string realName {
      get { return _realName; }
      set { _realName = value; }
    }

    private string _phoneNumber = "";
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"phoneNumber", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string phoneNumber {
      get { return _phoneNumber; }
      set { _phoneNumber = value; }
    }

    private string _address = "";
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"address", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string address {
      get { return _address; }
      set { _address = value; }
    }

    /// <summary>
    /// exchangeTime is an int with default 0. A 0 value is never written and reads back as 0, and
    /// any value must fit the int range.
    /// </summary>
    private int _exchangeTime = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"exchangeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int exchangeTime {
      get { return _exchangeTime; }
      set { _exchangeTime = value; }
    }

    /// <summary>
    /// state is required and written even when 0. Its values have no named enum in these contracts.
    /// </summary>
    private int _state;
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int state {
      get { return _state; }
      set { _state = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// MyShopRealItemRecord holds a list of UserExchangeInfo under tag 1. It has the same
  /// append-on-read behavior as the other lists.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContractAttribute(Name=@"MyShopRealItemRecord")]
  public class MyShopRealItemRecord : global::ProtoBuf.IExtensible {

    private readonly global::System.Collections.Generic.List<UserExchangeInfo> _list = new global::System.Collections.Generic.List<UserExchangeInfo>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<UserExchangeInfo> list {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// GetBankInfo carries two optional long balances, score at tag 1 and insureScore at tag 2. Each
  /// is omitted when 0.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContractAttribute(Name=@"GetBankInfo")]
  public class GetBankInfo : global::ProtoBuf.IExtensible {

    private long _score = default(long);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long score {
      get { return _score; }
      set { _score = value; }
    }

    private long _insureScore = default(long);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"insureScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long insureScore {
      get { return _insureScore; }
      set { _insureScore = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// DespositScore and DrawScore share one wire layout: tags 1 to 4 for code, msg, score and
  /// insureScore with the same types. Nothing in the bytes tells the two apart, so the reader must
  /// already know which one it expects.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContractAttribute(Name=@"DespositScore")]
  public class DespositScore : global::ProtoBuf.IExtensible {

    /// <summary>
    /// code uses the shared BankRetCode type, unlike the nested RetCode enums of the other result
    /// messages. As a required field it is always written.
    /// </summary>
    private BankRetCode _code;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public BankRetCode code {
      get { return _code; }
      set { _code = value; }
    }

    private string _msg = "";
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string msg {
      get { return _msg; }
      set { _msg = value; }
    }

    private long _score = default(long);
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long score {
      get { return _score; }
      set { _score = value; }
    }

    /// <summary>
    /// insureScore is a long kept separate from score. As in GetBankInfo, a 0 balance is omitted
    /// and reads back as 0.
    /// </summary>
    private long _insureScore = default(long);
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"insureScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long insureScore {
      get { return _insureScore; }
      set { _insureScore = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// The layout matches DespositScore tag for tag, so the two types can be swapped on the wire
  /// without error.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContractAttribute(Name=@"DrawScore")]
  public class DrawScore : global::ProtoBuf.IExtensible {

    private BankRetCode _code;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public BankRetCode code {
      get { return _code; }
      set { _code = value; }
    }

    private string _msg = "";
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string msg {
      get { return _msg; }
      set { _msg = value; }
    }

    private long _score = default(long);
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long score {
      get { return _score; }
      set { _score = value; }
    }

    private long _insureScore = default(long);
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"insureScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long insureScore {
      get { return _insureScore; }
      set { _insureScore = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// SignAward is one entry in SignConfig's continueSign or totalSign list. All five fields are
  /// optional ints, omitted when 0.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContractAttribute(Name=@"SignAward")]
  public class SignAward : global::ProtoBuf.IExtensible {

    private int _signDay = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"signDay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int signDay {
      get { return _signDay; }
      set { _signDay = value; }
    }

    /// <summary>
    /// score is an int here, while the bank messages use long. A value copied in from those must
    /// fit within 2,147,483,647.
    /// </summary>
    private int _score = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int score {
      get { return _score; }
      set { _score = value; }
    }

    private int _present = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"present", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int present {
      get { return _present; }
      set { _present = value; }
    }

    private int _memberOrder = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"memberOrder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int memberOrder {
      get { return _memberOrder; }
      set { _memberOrder = value; }
    }

    private int _memberDays = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"memberDays", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int memberDays {
      get { return _memberDays; }
      set { _memberDays = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// VipSignMulti pairs a memberOrder with multipleNum. multipleNum is carried as a string, not a
  /// number, so any numeric use needs parsing by the reader. An empty string is omitted.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContractAttribute(Name=@"VipSignMulti")]
  public class VipSignMulti : global::ProtoBuf.IExtensible {

    private int _memberOrder = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"memberOrder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int memberOrder {
      get { return _memberOrder; }
      set { _memberOrder = value; }
    }

    private string _multipleNum = "";
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"multipleNum", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string multipleNum {
      get { return _multipleNum; }
      set { _multipleNum = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// SignConfig holds three independent repeated fields. continueSign and totalSign share the
  /// SignAward type and are told apart only by tags 1 and 2.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContractAttribute(Name=@"SignConfig")]
  public class SignConfig : global::ProtoBuf.IExtensible {

    /// <summary>
    /// Each of these lists fills by appending on read. Deserializing the same bytes twice into one
    /// SignConfig doubles every list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SignAward> _continueSign = new global::System.Collections.Generic.List<SignAward>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"continueSign", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SignAward> continueSign {
      get { return _continueSign; }
    }

    private readonly global::System.Collections.Generic.List<SignAward> _totalSign = new global::System.Collections.Generic.List<SignAward>();
    [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"totalSign", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SignAward> totalSign {
      get { return _totalSign; }
    }

    /// <summary>
    /// vipSignInfo uses tag 3, so its entries go out with the key 0x1A, after both SignAward lists.
    /// </summary>
    private readonly global::System.Collections.Generic.List<VipSignMulti> _vipSignInfo = new global::System.Collections.Generic.List<VipSignMulti>();
    [global::ProtoBuf.ProtoMemberAttribute(3, Name=@"vipSignInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<VipSignMulti> vipSignInfo {
      get { return _vipSignInfo; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// SignInfo holds three required ints: signType, signStatus and signNum. All three are written
  /// even when 0.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContractAttribute(Name=@"SignInfo")]
  public class SignInfo : global::ProtoBuf.IExtensible {

    private int _signType;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"signType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int signType {
      get { return _signType; }
      set { _signType = value; }
    }

    private int _signStatus;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"signStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int signStatus {
      get { return _signStatus; }
      set { _signStatus = value; }
    }

    private int _signNum;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"signNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int signNum {
      get { return _signNum; }
      set { _signNum = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// MySignInfo holds a list of SignInfo under tag 1. It has the same append-on-read and
  /// empty-means-no-bytes behavior as the other lists.
  /// </summary>
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContractAttribute(Name=@"MySignInfo")]
  public class MySignInfo : global::ProtoBuf.IExtensible {

    private readonly global::System.Collections.Generic.List<SignInfo> _list = new global::System.Collections.Generic.List<SignInfo>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SignInfo> list {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  #endregion

}

#pragma warning restore 1591, 0612, 3021
#endregion
