/*
 * Client-to-server request carrying the client's sysType, resState, appID, version and channelID
 * as a protobuf-net contract, with all five fields at tags 1 to 5 marked required. The three ints
 * go out as varints, so sysType = 1 encodes as the key byte 08 ((1 << 3) | 0) followed by 01. The
 * two strings use wire type 2, so version gets the key 0x22 ((4 << 3) | 2), then a length, then
 * its UTF-8 bytes.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006    

namespace platformServer.version.c2s
{
  /// <summary>
  /// Has the same simple name as the reply in platformServer.version.s2c, so code that uses both
  /// must qualify or alias one of them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"VersionInfo")]
  public class VersionInfo : global::ProtoBuf.IExtensible
  {
    private int _sysType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"sysType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sysType
    {
      get { return _sysType; }
      set { _sysType = value; }
    }
    private int _resState;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"resState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int resState
    {
      get { return _resState; }
      set { _resState = value; }
    }
    private int _appID;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"appID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int appID
    {
      get { return _appID; }
      set { _appID = value; }
    }
    /// <summary>
    /// version and channelID are null on a new instance, while the three int fields start at 0.
    /// </summary>
    private string _version;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string version
    {
      get { return _version; }
      set { _version = value; }
    }
    private string _channelID;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"channelID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string channelID
    {
      get { return _channelID; }
      set { _channelID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
