/*
 * Client request with no fields, so the message type alone is the request; the s2c message of the
 * same name carries a cost score.
 */
using System;
using ProtoBuf;

namespace loginServer.account.c2s
{
  [Serializable, ProtoContract(Name=@"CheckNicknameCost")]
  public class CheckNicknameCost : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
