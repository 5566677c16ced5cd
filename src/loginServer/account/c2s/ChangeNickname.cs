/*
 * Client request carrying the wanted nickname as required string field 1; the s2c message of the
 * same name holds result codes for length, uniqueness, score and sensitive-word outcomes.
 */
using System;
using ProtoBuf;

namespace loginServer.account.c2s
{
  [Serializable, ProtoContract(Name=@"ChangeNickname")]
  public class ChangeNickname : IExtensible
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
