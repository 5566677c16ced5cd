/*
 * Client request with two required integers, a sign type and a day count, written as fields 1 and
 * 2 even when they are zero.
 */
using System;
using ProtoBuf;

namespace loginServer.exchange.c2s
{
  [Serializable, ProtoContract(Name=@"DoSign")]
  public class DoSign : IExtensible
  {
    private int _signType;
    [ProtoMember(1, IsRequired = true, Name=@"signType", DataFormat = DataFormat.TwosComplement)]
    public int signType
    {
      get { return _signType; }
      set { _signType = value; }
    }
    /// <summary>
    /// No range is set on signDays; negative values are valid ints and, as TwosComplement varints,
    /// take ten bytes on the wire.
    /// </summary>
    private int _signDays;
    [ProtoMember(2, IsRequired = true, Name=@"signDays", DataFormat = DataFormat.TwosComplement)]
    public int signDays
    {
      get { return _signDays; }
      set { _signDays = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
