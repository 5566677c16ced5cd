/*
 * Server reply with no result code, carrying a repeated list of nickname strings as field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace loginServer.account.s2c
{
  [Serializable, ProtoContract(Name=@"GetNicknameList")]
  public class GetNicknameList : IExtensible
  {
    /// <summary>
    /// Readonly with no setter: protobuf-net adds into this same list on read, and an empty list
    /// writes nothing.
    /// </summary>
    private readonly List<string> _nickName = new List<string>();
    [ProtoMember(1, Name=@"nickName", DataFormat = DataFormat.Default)]
    public List<string> nickName
    {
      get { return _nickName; }
    }
    
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
