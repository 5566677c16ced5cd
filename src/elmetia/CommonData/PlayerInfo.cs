
namespace ElmeTia.CommonData
{
    /// <summary>
    /// 玩家数据
    /// </summary>
    public class PlayerInfo
    {
        /// <summary>
        /// 玩家ID
        /// </summary>
        public long UserID { get; set; }

        /// <summary>
        ///  铁锤倍率
        /// </summary>
        public long HammerMult { get; set; }
    }
}
