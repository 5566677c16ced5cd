using System;
using ProtoBuf;
using System.Collections.Generic;
namespace loginServer.mail.s2c {
  [Serializable, ProtoContract(Name = @"ServerMailList")]
  public class ServerMailList : IExtensible
{
    private readonly List<MailInfo> _commonList = new List<MailInfo>();
    private readonly List<MailInfo> _serverAwardList = new List<MailInfo>();
    private readonly List<MailInfo> _ownerList = new List<MailInfo>();
    private IExtension extensionObject;

    [ProtoMember(1, Name=@"commonList", DataFormat = DataFormat.Default)]
    public List<MailInfo> commonList
    {
      get { return _commonList; }
    }
            
    /// <summary>
    /// The tag number decides which list a record lands in on decode; swapping tags 1 and 2 would
    /// move mails between commonList and serverAwardList for any peer built with the current
    /// numbering.
    /// </summary>
    [ProtoMember(2, Name=@"serverAwardList", DataFormat = DataFormat.Default)]
    public List<MailInfo> serverAwardList
    {
      get { return _serverAwardList; }
    }
            
    [ProtoMember(3, Name=@"ownerList", DataFormat = DataFormat.Default)]
    public List<MailInfo> ownerList
    {
      get { return _ownerList; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
