using System;
using ProtoBuf;
namespace loginServer.mail.c2s {
  /// <summary>
  /// Claim request for one mail's rewards; both fields are required and together identify the mail.
  /// </summary>
  [Serializable, ProtoContract(Name = @"DoMailAward")]
  public class DoMailAward : IExtensible
{
    private int _mailID;
    private int _mailType;
    private IExtension extensionObject;

    [ProtoMember(1, IsRequired = true, Name=@"mailID", DataFormat = DataFormat.TwosComplement)]
    public int mailID
    {
      get { return _mailID; }
      set { _mailID = value; }
    }
    [ProtoMember(2, IsRequired = true, Name=@"mailType", DataFormat = DataFormat.TwosComplement)]
    public int mailType
    {
      get { return _mailType; }
      set { _mailType = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
    
}
