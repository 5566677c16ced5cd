/*
 * Server message describing what an account is bound to: a required integer binding type and an
 * optional phone number string that is omitted when empty.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace loginServer.account.s2c
{
  [Serializable, ProtoContract(Name=@"UserBindingInfo")]
  public class UserBindingInfo : IExtensible
  {
    /// <summary>
    /// A plain int, not the BindingType enum, so any integer is carried; per the enum below 0 means
    /// NONE and 1 means PHONE, and a cast is needed to compare.
    /// </summary>
    private int _bindingType;
    [ProtoMember(1, IsRequired = true, Name=@"bindingType", DataFormat = DataFormat.TwosComplement)]
    public int bindingType
    {
      get { return _bindingType; }
      set { _bindingType = value; }
    }
    private string _phoneNum = "";
    [DefaultValue("")]
    [ProtoMember(2, IsRequired = false, Name=@"phoneNum", DataFormat = DataFormat.Default)]
    public string phoneNum
    {
      get { return _phoneNum; }
      set { _phoneNum = value; }
    }
    [ProtoContract(Name=@"BindingType")]
    public enum BindingType
    {
      [ProtoEnum(Name=@"NONE", Value=0)]
      NONE = 0,
      [ProtoEnum(Name=@"PHONE", Value=1)]
      PHONE = 1
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
