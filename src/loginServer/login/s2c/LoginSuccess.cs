using System;
using ProtoBuf;
using System.ComponentModel;
namespace loginServer.login.s2c {
  [Serializable, ProtoContract(Name = @"LoginSuccess")]
  public class LoginSuccess : IExtensible
{
    private int _userID;
    /// <summary>
    /// gameID and platformID are 64-bit while userID is 32-bit, but all of them use varints, so the
    /// value's magnitude sets the byte count, not its type.
    /// </summary>
    private long _gameID;
    private int _faceID;
    private int _gender;
    private string _nickName;
    /// <summary>
    /// Initialized to empty so that a missing tag 6 or 7 decodes to "" instead of null.
    /// </summary>
    private string _signature = @"";
    private string _platformFace = @"";
    private long _platformID;
    private IExtension extensionObject;

    [ProtoMember(1, IsRequired = true, Name=@"userID", DataFormat = DataFormat.TwosComplement)]
    public int userID
    {
      get { return _userID; }
      set { _userID = value; }
    }
    [ProtoMember(2, IsRequired = true, Name=@"gameID", DataFormat = DataFormat.TwosComplement)]
    public long gameID
    {
      get { return _gameID; }
      set { _gameID = value; }
    }
    [ProtoMember(3, IsRequired = true, Name=@"faceID", DataFormat = DataFormat.TwosComplement)]
    public int faceID
    {
      get { return _faceID; }
      set { _faceID = value; }
    }
    [ProtoMember(4, IsRequired = true, Name=@"gender", DataFormat = DataFormat.TwosComplement)]
    public int gender
    {
      get { return _gender; }
      set { _gender = value; }
    }
    [ProtoMember(5, IsRequired = true, Name=@"nickName", DataFormat = DataFormat.Default)]
    public string nickName
    {
      get { return _nickName; }
      set { _nickName = value; }
    }
    [DefaultValue("")]
    [ProtoMember(6, IsRequired = false, Name=@"signature", DataFormat = DataFormat.Default)]
    public string signature
    {
      get { return _signature; }
      set { _signature = value; }
    }
    [DefaultValue("")]
    [ProtoMember(7, IsRequired = false, Name=@"platformFace", DataFormat = DataFormat.Default)]
    public string platformFace
    {
      get { return _platformFace; }
      set { _platformFace = value; }
    }
    /// <summary>
    /// A platformID of 0 is not written, so a reader cannot tell an explicit 0 from an absent
    /// field.
    /// </summary>
    [DefaultValue(default(long))]
    [ProtoMember(8, IsRequired = false, Name=@"platformID", DataFormat = DataFormat.TwosComplement)]
    public long platformID
    {
      get { return _platformID; }
      set { _platformID = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
    
}
