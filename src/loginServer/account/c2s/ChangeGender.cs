/*
 * Client request carrying a new gender as a plain integer with no range set here; IsRequired makes
 * protobuf-net write field 1 even when the value is 0.
 */
using System;
using ProtoBuf;

namespace loginServer.account.c2s
{
  [Serializable, ProtoContract(Name=@"ChangeGender")]
  public class ChangeGender : IExtensible
  {
    private int _gender;
    [ProtoMember(1, IsRequired = true, Name=@"gender", DataFormat = DataFormat.TwosComplement)]
    public int gender
    {
      get { return _gender; }
      set { _gender = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
