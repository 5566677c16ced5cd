/*
 * Carries the settings of one monster kind as a protobuf-net message, with each numbered field
 * stored in a private backing field behind a plain property. Six int fields are required and the
 * string name is optional. Unknown tags met while reading are kept through the IExtensible hook,
 * so they are written back on a later serialize.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace elmetia.s2c
{
		[Serializable, ProtoContract(Name = @"MonsterItem")]
  public class MonsterItem : IExtensible
  {
    private int _monsterKindID;
    /// <summary>
    /// Tag 1 fixes the wire position, not the property name, so renumbering breaks existing peers.
    /// IsRequired makes protobuf-net write the value even when it is 0.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"monsterKindID", DataFormat = DataFormat.TwosComplement)]
    public int monsterKindID
    {
      get { return _monsterKindID; }
      set { _monsterKindID = value; }
    }
    private int _speed;
    [ProtoMember(2, IsRequired = true, Name = @"speed", DataFormat = DataFormat.TwosComplement)]
    public int speed
    {
      get { return _speed; }
      set { _speed = value; }
    }
    private string _name = "";
    /// <summary>
    /// Optional tag 3 is left out of the output when it equals its declared default. A message
    /// without tag 3 keeps the field initializer's value.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _liveTime;
    [ProtoMember(4, IsRequired = true, Name = @"liveTime", DataFormat = DataFormat.TwosComplement)]
    public int liveTime
    {
      get { return _liveTime; }
      set { _liveTime = value; }
    }
    private int _holdTime;
    [ProtoMember(5, IsRequired = true, Name = @"holdTime", DataFormat = DataFormat.TwosComplement)]
    public int holdTime
    {
      get { return _holdTime; }
      set { _holdTime = value; }
    }
    private int _minMulti;
    [ProtoMember(6, IsRequired = true, Name = @"minMulti", DataFormat = DataFormat.TwosComplement)]
    public int minMulti
    {
      get { return _minMulti; }
      set { _minMulti = value; }
    }
    private int _maxMulti;
    [ProtoMember(7, IsRequired = true, Name = @"maxMulti", DataFormat = DataFormat.TwosComplement)]
    public int maxMulti
    {
      get { return _maxMulti; }
      set { _maxMulti = value; }
    }
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
