/*
 * Client request carrying a nickname as required string field 1; the s2c message of the same name
 * holds the codes OK, already used and sensitive word found.
 */
using System;
using ProtoBuf;

namespace loginServer.account.c2s
{
  [Serializable, ProtoContract(Name=@"CheckNickname")]
  public class CheckNickname : IExtensible
  {
    private string _nickName;
    [ProtoMember(1, IsRequired = true, Name=@"nickName", DataFormat = DataFormat.Default)]
    public string nickName
    {
      get { return _nickName; }
      set { _nickName = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
