using System;
using ProtoBuf;
using System.ComponentModel;
namespace loginServer.mail.s2c {
  [Serializable, ProtoContract(Name = @"MailInfo")]
  public class MailInfo : IExtensible
{
    private int _mailID;
    private int _mailType;
    private string _title = @"";
    private string _content = @"";
    private long _gold;
    private int _vip;
    private int _vipDays;
    /// <summary>
    /// createTime and endTime are 32-bit ints, so they cannot hold values above 2147483647, while
    /// gold, present and loveliness are longs.
    /// </summary>
    private int _createTime;
    private int _endTime;
    private long _present;
    private long _loveliness;
    private string _items = @"";
    private IExtension extensionObject;

    /// <summary>
    /// This attribute order differs from the other members but has no effect; tag 1 and a default
    /// of 0 apply the same way.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"mailID", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int mailID
    {
      get { return _mailID; }
      set { _mailID = value; }
    }
    [DefaultValue(default(int))]
    [ProtoMember(2, IsRequired = false, Name=@"mailType", DataFormat = DataFormat.TwosComplement)]
    public int mailType
    {
      get { return _mailType; }
      set { _mailType = value; }
    }
    [DefaultValue("")]
    [ProtoMember(3, IsRequired = false, Name=@"title", DataFormat = DataFormat.Default)]
    public string title
    {
      get { return _title; }
      set { _title = value; }
    }
    [DefaultValue("")]
    [ProtoMember(4, IsRequired = false, Name=@"content", DataFormat = DataFormat.Default)]
    public string content
    {
      get { return _content; }
      set { _content = value; }
    }
    /// <summary>
    /// Worked case: a gold of 1000 is a one-byte tag plus a two-byte varint, while a gold of 0 is
    /// omitted, so a reader sees 0 either way.
    /// </summary>
    [DefaultValue(default(long))]
    [ProtoMember(5, IsRequired = false, Name=@"gold", DataFormat = DataFormat.TwosComplement)]
    public long gold
    {
      get { return _gold; }
      set { _gold = value; }
    }
    [DefaultValue(default(int))]
    [ProtoMember(6, IsRequired = false, Name=@"vip", DataFormat = DataFormat.TwosComplement)]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }
    [DefaultValue(default(int))]
    [ProtoMember(7, IsRequired = false, Name=@"vipDays", DataFormat = DataFormat.TwosComplement)]
    public int vipDays
    {
      get { return _vipDays; }
      set { _vipDays = value; }
    }
    [DefaultValue(default(int))]
    [ProtoMember(8, IsRequired = false, Name=@"createTime", DataFormat = DataFormat.TwosComplement)]
    public int createTime
    {
      get { return _createTime; }
      set { _createTime = value; }
    }
    [DefaultValue(default(int))]
    [ProtoMember(9, IsRequired = false, Name=@"endTime", DataFormat = DataFormat.TwosComplement)]
    public int endTime
    {
      get { return _endTime; }
      set { _endTime = value; }
    }
    [DefaultValue(default(long))]
    [ProtoMember(10, IsRequired = false, Name=@"present", DataFormat = DataFormat.TwosComplement)]
    public long present
    {
      get { return _present; }
      set { _present = value; }
    }
    [DefaultValue(default(long))]
    [ProtoMember(11, IsRequired = false, Name=@"loveliness", DataFormat = DataFormat.TwosComplement)]
    public long loveliness
    {
      get { return _loveliness; }
      set { _loveliness = value; }
    }
    /// <summary>
    /// items is a plain string under tag 12; nothing here parses its contents, and an empty value
    /// is not written.
    /// </summary>
    [DefaultValue("")]
    [ProtoMember(12, IsRequired = false, Name=@"items", DataFormat = DataFormat.Default)]
    public string items
    {
      get { return _items; }
      set { _items = value; }
    }
    /// <summary>
    /// Tags this class does not declare, such as any above 12, are stored in extensionObject when
    /// read, so they survive re-serialization.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
