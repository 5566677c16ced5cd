using System;
using ProtoBuf;
using System.ComponentModel;
namespace loginServer.mail.s2c {
  [Serializable, ProtoContract(Name = @"DoMailAward")]
  public class DoMailAward : IExtensible
{
    private DoMailAward.RetCode _code;
    private string _msg = @"";
    private int _mailID;
    private int _mailType;
    private IExtension extensionObject;

    [global::ProtoBuf.ProtoContract(Name = @"RetCode")]
    public enum RetCode
    {
            
      [ProtoEnum(Name = @"RC_OK", Value = 1)]
      RC_OK = 1,
            
      [ProtoEnum(Name = @"RC_ERROR", Value = 2)]
      RC_ERROR = 2
    }
  

    [ProtoMember(1, IsRequired = true, Name=@"code", DataFormat = DataFormat.TwosComplement)]
    public DoMailAward.RetCode code
    {
      get { return _code; }
      set { _code = value; }
    }
    /// <summary>
    /// Skipped on write when empty; the initializer keeps msg empty rather than null when tag 2 is
    /// absent.
    /// </summary>
    [DefaultValue("")]
    [ProtoMember(2, IsRequired = false, Name=@"msg", DataFormat = DataFormat.Default)]
    public string msg
    {
      get { return _msg; }
      set { _msg = value; }
    }
    /// <summary>
    /// The c2s DoMailAward sends these same two fields under tags 1 and 2, but here they sit at
    /// tags 3 and 4, so the tag numbers differ between the two types.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name=@"mailID", DataFormat = DataFormat.TwosComplement)]
    public int mailID
    {
      get { return _mailID; }
      set { _mailID = value; }
    }
    [ProtoMember(4, IsRequired = true, Name=@"mailType", DataFormat = DataFormat.TwosComplement)]
    public int mailType
    {
      get { return _mailType; }
      set { _mailType = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
    
}
