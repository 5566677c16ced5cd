/*
 * Client request carrying a score amount as a required 64-bit integer, written as a varint in
 * field 1 even when it is zero.
 */
using System;
using ProtoBuf;

namespace loginServer.exchange.c2s
{
  [Serializable, ProtoContract(Name=@"DrawScore")]
  public class DrawScore : IExtensible
  {
    private long _score;
    [ProtoMember(1, IsRequired = true, Name=@"score", DataFormat = DataFormat.TwosComplement)]
    public long score
    {
      get { return _score; }
      set { _score = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
