/*
 * Central table of UI timing, scale and size values and of resource paths for UI prefabs. The
 * paths are relative, have no extension and take the same form as the atlas paths FarmGameConfig
 * passes to ResourceManager.LoadAsset; they are grouped by feature folder under UI. Values
 * declared const are fixed at compile time, while the static Vector3 and float fields can be
 * reassigned at run time by any code.
 */
namespace ElmeTia.ConfigData
{
    using UnityEngine;

    public class UIConfig
    {
        /// <summary>
        /// Because these are const, a caller compiled against them keeps the old number until it is
        /// rebuilt.
        /// </summary>
        public const float WndOpenTimeA = 0.15f;
        public const float WndOpenTimeB = 0.07f;
        /// <summary>
        /// Not readonly, so a caller that assigns x or y through this field changes the value for
        /// every later reader; z stays 1, so only x and y are scaled.
        /// </summary>
        public static Vector3 VOpenInitScale = new Vector3(0.8f, 0.8f, 1f);
        /// <summary>
        /// Goes past 1 to 1.1 on x and y, while VOpenInitScale starts below 1 at 0.8.
        /// </summary>
        public static Vector3 VOpenScaleA = new Vector3(1.1f, 1.1f, 1f);
        /// <summary>
        /// Unlike its neighbours, this wait time is a mutable static field, not const.
        /// </summary>
        public static float ShowDongWaitTime = 0.1f;
        /// <summary>
        /// Held as float constants, so they combine with other float sizes without casting.
        /// </summary>
        public const float MessageEveryCharW = 20f;
        public const float MessageH = 50f;
        public const float UICloseAfterSuccess = 0.7f;
        /// <summary>
        /// The message box paths come in a plain form and a Wnd form, each with an auto-close
        /// variant, and the Wnd form adds an OK-only variant.
        /// </summary>
        public const string UIMsgBox = "UI/Common/UIMsgBox";
        public const string UIMsgBoxAutoClose = "UI/Common/UIMsgBoxAutoClose";
        public const string UIWidgetDoingWait = "UI/Common/UIWidgetDoingWait";
        public const string UIWndMsgBox = "UI/Common/UIWndMsgBox";
        public const string UIWndMsgBoxOnlyOK = "UI/Common/UIWndMsgBoxOnlyOK";
        public const string UIWndMsgBoxAutoClose = "UI/Common/UIWndMsgBoxAutoClose";
        public const string UIWidgetGetItems = "UI/Common/UIWidgetGetItems";
        public const string UIAppLoading = "UI/Common/UIAppLoading";
        public const string UIGameLaunchPage = "UI/GameLaunch/UIGameLaunchPage";
        /// <summary>
        /// These constant names add a UI prefix that the prefab file names lack, so a path's last
        /// segment cannot be read off the constant name.
        /// </summary>
        public const string UIViewBubbleNumber_Gold = "UI/Common/ViewBubbleNumber_Gold";
        public const string UIViewBubbleNumber_Grey = "UI/Common/ViewBubbleNumber_Grey";
        public const string UIViewNotifyMessage = "UI/Common/ViewNotifyMessage";
        public const string UIViewCatchMouse = "UI/Common/ViewCatchMouse";
        public const string UIViewCatchGiftBox = "UI/Common/ViewCatchGiftBox";
        public const string UILoginPage = "UI/Login/UILoginPage";
        public const string UIWndContactUs = "UI/Login/UIWndContactUs";
        public const string UIWndUserAgreement = "UI/Login/UIWndUserAgreement";
        /// <summary>
        /// Account register, login and password reset are under PlatformServer, while phone binding
        /// below is in LoginAccount.
        /// </summary>
        public const string UIWndAccountRegister = "UI/PlatformServer/UIWndAccountRegister";
        public const string UIWndAccountLogin = "UI/PlatformServer/UIWndAccountLogin";
        public const string UIWndAccountResetPWD = "UI/PlatformServer/UIWndAccountResetPWD";
        public const string UIHomePage = "UI/Home/UIHomePage";
        public const string UIWndMainUserInfo = "UI/Home/UIWndMainUserInfo";
        public const string UIWndChangeHeadImage = "UI/Home/UIWndChangeHeadImage";
        public const string UIWndChangeNickname = "UI/Home/UIWndChangeNickname";
        public const string UIWidgetPlayerCommonBar = "UI/Home/UIWidgetPlayerCommonBar";
        public const string UIWndAccountBindPhone = "UI/LoginAccount/UIWndAccountBindPhone";
        public const string UIWidgetRankingListMicro = "UI/RankingList/UIWidgetRankingListMicro";
        public const string UIWidgetRankingListShow = "UI/RankingList/UIWidgetRankingListShow";
        public const string UIWndStore = "UI/Store/UIWndStore";
        public const string UIWndPayGiftPack_FirstPay = "UI/Store/UIWndPayGiftPack_FirstPay";
        public const string UIWndPayGiftPack_NewplayerBuy = "UI/Store/UIWndPayGiftPack_NewplayerBuy";
        public const string UIWndVIPInfos = "UI/VIPInfos/UIWndVIPInfos";
        public const string UIWndMailBox = "UI/Mail/UIWndMailBox";
        public const string UIWndMailContent = "UI/Mail/UIWndMailContent";
        public const string UIWndInformBox = "UI/Mail/UIWndInformBox";
        public const string UIWndSafeBox = "UI/SafeBox/UIWndSafeBox";
        public const string UIWndExchangeScoreCoin = "UI/ExchangeScoreCoin/UIWndExchangeScoreCoin";
        public const string UIWndEveryDayGet = "UI/EveryDayGet/UIWndEveryDayGet";
        /// <summary>
        /// Stored in the SignAward folder, not with the VIPInfos window.
        /// </summary>
        public const string UIWidgetVIPGetMultScoreCoin = "UI/SignAward/UIWidgetVIPGetMultScoreCoin";
        public const string UIBasicGamePage = "UI/BasicGame/UIBasicGamePage";
        public const string UIWndGameMenu = "UI/BasicGame/UIWndGameMenu";
        public const string UIWndLockSkillSet = "UI/BasicGame/UIWndLockSkillSet";
        public const string UIWndBenefitScoreCoin = "UI/BasicGame/UIWndBenefitScoreCoin";
        public const string UIWndSimpleUserInfo = "UI/BasicGame/UIWndSimpleUserInfo";
        public const string UIWndMonsterBook = "UI/BasicGame/UIWndMonsterBook";
        public const string UIWidgetGameplayBMCenter = "UI/BasicGame/UIWidgetGameplayBMCenter";
        public const string UIViewBroadcast = "UI/BasicGame/UIViewBroadcast";
        public const string UIWidgetBasicGameExtend = "UI/BasicGame/UIWidgetBasicGameExtend";
        public const string UIWidgetGameChat = "UI/GameChat/UIWidgetGameChat";
        public const string UIWndUserInfoWithGameCharm = "UI/GameCharm/UIWndUserInfoWithGameCharm";
        public const string UIWidgetGameCharm = "UI/GameCharm/UIWidgetGameCharm";
        public const string UIWndAppSetting = "UI/Setting/UIWndAppSetting";
        /// <summary>
        /// Climb tower prefabs are split into Room and Game subfolders under UI/ClimbTowerGame.
        /// </summary>
        public const string UIClimbTowerRoomPage = "UI/ClimbTowerGame/Room/UIClimbTowerRoomPage";
        public const string UIWidgetClimbTowerRankingListShow = "UI/ClimbTowerGame/Room/UIWidgetClimbTowerRankingListShow";
        public const string UIWidgetClimbTowerRankingListMicro = "UI/ClimbTowerGame/Room/UIWidgetClimbTowerRankingListMicro";
        public const string UIWndPoolScoreInfo = "UI/ClimbTowerGame/Room/UIWndPoolScoreInfo";
        public const string UIWidgetClimbTowerLevelSuccess = "UI/ClimbTowerGame/Game/UIWidgetClimbTowerLevelSuccess";
        public const string UIWidgetClimbTowerLevelFail = "UI/ClimbTowerGame/Game/UIWidgetClimbTowerLevelFail";
        public const string UIWidgetClimbCountDown = "UI/ClimbTowerGame/Game/UIWidgetClimbCountDown";
        public const string UIFarmSelfPage = "UI/Farm/UIFarmSelfPage";
        public const string UIFarmOtherPage = "UI/Farm/UIFarmOtherPage";
        public const string UIWndVisitOther = "UI/Farm/UIWndVisitOther";
        public const string UIWndBuyMonster = "UI/Farm/UIWndBuyMonster";
        public const string UIWndMyZoo = "UI/Farm/UIWndMyZoo";
        public const string UIWidgetSelfFarmLevelUp = "UI/Farm/UIWidgetSelfFarmLevelUp";
        public const string UIWndMakesureSellMonster = "UI/Farm/UIWndMakesureSellMonster";
        public const string UIWidgetFeedMonster = "UI/Farm/UIWidgetFeedMonster";
        public const string UIWndFeedItemNumSelect = "UI/Farm/UIWndFeedItemNumSelect";
        /// <summary>
        /// The two farm bubble numbers sit one folder deeper, in UI/Farm/ViewLib.
        /// </summary>
        public const string UIViewBubbleNumber_FarmWeight = "UI/Farm/ViewLib/ViewBubbleNumber_FarmWeight";
        public const string UIViewBubbleNumber_FarmExp = "UI/Farm/ViewLib/ViewBubbleNumber_FarmExp";
        public const string UIWndMyFarmFeedRecord = "UI/Farm/UIWndMyFarmFeedRecord";
        public const string UIWndFarmGameInfo = "UI/Farm/UIWndFarmGameInfo";
    }
}
