/*
 * Holds string constants that name the client's modules, one per feature. Each value is spelled
 * the same as its field name.
 */
namespace ElmeTia
{
	/// <summary>
	/// Contains only constants and no behaviour. Changing a value changes the key that code using
	/// the field passes, even if the field name stays the same.
	/// </summary>
	public class ModuleDef
	{
        public const string LoginModule = "LoginModule";
        public const string PlatformServerModule = "PlatformServerModule";
        public const string LoginAccountModule = "LoginAccountModule";
        public const string ServerInfoModule = "ServerInfoModule";

        /// <summary>
        /// The blank line splits the four keys above from the remaining feature keys below, which
        /// include ClimbTowerGameModule.
        /// </summary>
        public const string HomeModule = "HomeModule";
        public const string RoomTableModule = "RoomTableModule";
        public const string StoreModule = "StoreModule";
        public const string ClientPayRecordModule = "ClientPayRecordModule";
        public const string MailModule = "MailModule";
        public const string SafeBoxModule = "SafeBoxModule";
        public const string ExchangeScoreCoinModule = "ExchangeScoreCoinModule";
        public const string VIPModule = "VIPModule";
        public const string SettingModule = "SettingModule";
        public const string EveryDayGetModule = "EveryDayGetModule";
        public const string SignAwardModule = "SignAwardModule";
        public const string RankingListModule = "RankingListModule";
        public const string BasicGameModule = "BasicGameModule";
		public const string GameExchangeModule = "GameExchangeModule";
        public const string GameChatModule = "GameChatModule";
        public const string GameCharmModule = "GameCharmModule";
        public const string ClimbTowerGameModule = "ClimbTowerGameModule";
        public const string FarmModule = "FarmModule";
		public const string BagItemModule = "BagItemModule";
	}
}
