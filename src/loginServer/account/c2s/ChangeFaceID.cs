/*
 * Client request that asks for a face change by integer ID, sent as protobuf field 1; unrecognized
 * incoming fields are kept in the lazily created extension object.
 */
using System;
using ProtoBuf;

namespace loginServer.account.c2s
{
  [Serializable, ProtoContract(Name=@"ChangeFaceID")]
  public class ChangeFaceID : IExtensible
  {
    private int _faceID;
    [ProtoMember(1, IsRequired = true, Name=@"faceID", DataFormat = DataFormat.TwosComplement)]
    public int faceID
    {
      get { return _faceID; }
      set { _faceID = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
