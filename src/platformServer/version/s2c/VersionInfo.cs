/*
 * Server reply to the version request, holding bigVersion, resVersion, resUrl and extraInfo as
 * four required strings at tags 1 to 4 under protobuf-net. None of them has an initializer, so
 * each is null on a new instance. Unlike the login replies it has no code or msg, and any fields
 * with other tags are kept in extensionObject.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006    


namespace platformServer.version.s2c
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"VersionInfo")]
  public class VersionInfo : global::ProtoBuf.IExtensible
  {
    private string _bigVersion;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"bigVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string bigVersion
    {
      get { return _bigVersion; }
      set { _bigVersion = value; }
    }
    private string _resVersion;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"resVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string resVersion
    {
      get { return _resVersion; }
      set { _resVersion = value; }
    }
    /// <summary>
    /// Each string is written as its key, a varint length, then UTF-8 bytes; resUrl at tag 3 gets
    /// the key 0x1A ((3 &lt;&lt; 3) | 2).
    /// </summary>
    private string _resUrl;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"resUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string resUrl
    {
      get { return _resUrl; }
      set { _resUrl = value; }
    }
    private string _extraInfo;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"extraInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string extraInfo
    {
      get { return _extraInfo; }
      set { _extraInfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
