/*
 * Client request carrying a platform face value as required string field 1; the s2c message of the
 * same name can reject it with a length error code.
 */
using System;
using ProtoBuf;

namespace loginServer.account.c2s
{
  [Serializable, ProtoContract(Name=@"SetPlatformFace")]
  public class SetPlatformFace : IExtensible
  {
    private string _platformFace;
    [ProtoMember(1, IsRequired = true, Name=@"platformFace", DataFormat = DataFormat.Default)]
    public string platformFace
    {
      get { return _platformFace; }
      set { _platformFace = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
