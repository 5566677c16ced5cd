/*
 * Client request carrying new signature text as required string field 1; the s2c message of the
 * same name holds too-long and sensitive-word result codes.
 */
using System;
using ProtoBuf;

namespace loginServer.account.c2s
{
  [Serializable, ProtoContract(Name=@"ChangeSignature")]
  public class ChangeSignature : IExtensible
  {
    private string _signature;
    [ProtoMember(1, IsRequired = true, Name=@"signature", DataFormat = DataFormat.Default)]
    public string signature
    {
      get { return _signature; }
      set { _signature = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
