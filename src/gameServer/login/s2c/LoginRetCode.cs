namespace gameServer.login.s2c
{
  /// <summary>
  /// Result code of the room login; zero is success, any other value is a failure.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"LoginRetCode")]
  public enum LoginRetCode
  {
    [global::ProtoBuf.ProtoEnum(Name=@"RC_OK", Value=0)]
    RC_OK = 0,

    [global::ProtoBuf.ProtoEnum(Name=@"RC_INVALID_SESSION", Value=1)]
    RC_INVALID_SESSION = 1,

    [global::ProtoBuf.ProtoEnum(Name=@"RC_SERVER_FULL", Value=2)]
    RC_SERVER_FULL = 2,

    [global::ProtoBuf.ProtoEnum(Name=@"RC_OTHER", Value=3)]
    RC_OTHER = 3
  }
}
