using System;
using ProtoBuf;
namespace loginServer.login.c2s {
  [Serializable, ProtoContract(Name = @"Login")]
  public class Login : IExtensible
{
    private string _session;
    private string _nickName;
    private string _machineID;
    private IExtension extensionObject;

    /// <summary>
    /// Strings are length-delimited UTF-8, so a 12-character ASCII session costs one tag byte, one
    /// length byte and 12 data bytes.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"session", DataFormat = DataFormat.Default)]
    public string session
    {
      get { return _session; }
      set { _session = value; }
    }
    [ProtoMember(2, IsRequired = true, Name=@"nickName", DataFormat = DataFormat.Default)]
    public string nickName
    {
      get { return _nickName; }
      set { _nickName = value; }
    }
    [ProtoMember(3, IsRequired = true, Name=@"machineID", DataFormat = DataFormat.Default)]
    public string machineID
    {
      get { return _machineID; }
      set { _machineID = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
    
}
