using System;
using ProtoBuf;
using System.Collections.Generic;
namespace loginServer.mail.s2c {
  [Serializable, ProtoContract(Name = @"PushMail")]
  public class PushMail : IExtensible
{
    /// <summary>
    /// Getter-only and non-null; deserializing into an existing instance appends to this list
    /// rather than replacing it.
    /// </summary>
    private readonly List<MailInfo> _list = new List<MailInfo>();
    private IExtension extensionObject;

    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<MailInfo> list
    {
      get { return _list; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
