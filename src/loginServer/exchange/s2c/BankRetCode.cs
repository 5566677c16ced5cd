/*
 * Defines the shared result enum for bank replies. Its numbers are the values sent on the wire, so
 * renumbering a member breaks older peers, while adding a new number leaves the existing ones in
 * place.
 */
namespace loginServer.exchange.s2c
{
  /// <summary>
  /// Result code shared by the bank replies DespositScore and DrawScore.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"BankRetCode")]
  public enum BankRetCode
  {
    [global::ProtoBuf.ProtoEnum(Name=@"RC_OK", Value=0)]
    RC_OK = 0,

    [global::ProtoBuf.ProtoEnum(Name=@"RC_STILL_IN_GAME", Value=1)]
    RC_STILL_IN_GAME = 1,

    [global::ProtoBuf.ProtoEnum(Name=@"RC_INVALID_SCORE", Value=2)]
    RC_INVALID_SCORE = 2,

    [global::ProtoBuf.ProtoEnum(Name=@"RC_NO_SCORE_INFO_RECORD", Value=3)]
    RC_NO_SCORE_INFO_RECORD = 3,

    [global::ProtoBuf.ProtoEnum(Name=@"RC_NOT_ENOUGH_MONEY", Value=4)]
    RC_NOT_ENOUGH_MONEY = 4
  }
}
