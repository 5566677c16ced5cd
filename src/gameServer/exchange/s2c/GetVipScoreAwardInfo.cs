/*
 * Carries a protobuf-net message that pairs one always-written integer, awardType, with a repeated
 * list of VipAwardInfo entries. Unknown wire fields are kept in an extension object so they
 * survive re-serialization.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace gameServer.exchange.s2c
{
    [Serializable, ProtoContract(Name = @"GetVipScoreAwardInfo")]
 public partial class GetVipScoreAwardInfo : IExtensible
  {

    private int _awardType;
    [ProtoMember(1, IsRequired = true, Name = @"awardType", DataFormat = DataFormat.TwosComplement)]
    public int awardType
    {
      get { return this._awardType; }
      set { this._awardType = value; }
    }
    /// <summary>
    /// Read-only and created empty, so deserialization appends entries into it, and an empty list
    /// writes nothing for field 2.
    /// </summary>
    private readonly List<gameServer.exchange.s2c.VipAwardInfo> _list = new List<gameServer.exchange.s2c.VipAwardInfo>();
    [ProtoMember(2, Name = @"list", DataFormat = DataFormat.Default)]
    public List<gameServer.exchange.s2c.VipAwardInfo> list
    {
      get { return this._list; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
  }
}
