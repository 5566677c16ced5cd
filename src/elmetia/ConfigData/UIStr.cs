/*
 * Holds the user-facing Chinese message texts as constants, grouped by name prefix for connection,
 * login, room, launch update, account, nickname change, safe box, sign-in, store, game and farm.
 * Most are plain text. A few contain composite format placeholders and must go through
 * string.Format with enough arguments, or FormatException is thrown.
 */
namespace ElmeTia.ConfigData
{
    public class UIStr
    {
        public const string Must_Confirm_ToLogin = "请阅读并同意《游戏许可及服务协议》";
        public const string Common_Entering = "正在进入";
        public const string Common_Setting = "正在设置";
        public const string Common_Set_Success = "设置成功";
        public const string ServerConnnec_Doing = "正在连接服务器";
        public const string ServerConnnec_Fail = "连接服务器失败";
        public const string ServerConnnec_TimeOut = "连接服务器超时";
        public const string ServerConnnec_Success = "成功连接服务器";
        public const string ServerConnnec_ReTry = "连接服务器失败，请检查网络再重新尝试";
        public const string LoginServer_Login = "正在登录游戏";
        public const string LoginServer_NeedReLogin = "已经失去了和服务器的连接，需要重新登录";
        public const string RoomEntering = "正在进入房间";
        public const string RoomConnectClosed = "和游戏服务器的连接已经断开了";
        public const string RoomLoginFail = "登录失败";
        public const string Common_Operate_Ask = "正在请求";
        public const string Common_Operate_Success = "请求成功";
        public const string Common_Operate_Fail = "请求失败";
        /// <summary>
        /// Takes two arguments, {0} and then {1}; a call with only one argument throws
        /// FormatException.
        /// </summary>
        public const string Common_Operate_ErrorDetail = "错误 {0}, {1}";
        public const string Common_Operate_TimeOut = "请求服务器响应超时";
        public const string GameLaunch_Check_LocalRes = "校验本地资源中";
        /// <summary>
        /// {0:N2} prints the number with two decimals and group separators; for example, 1234.5
        /// becomes 1,234.50 under a culture that uses comma groups and a dot decimal.
        /// </summary>
        public const string GameLaunch_Do_AskToDownloadFiles = "发现新版本，本次更新文件大小约{0:N2}MB,是否更新？";
        public const string GameLaunch_Do_GenUpdateFiles = "生存资源更新列表";
        public const string GameLaunch_Do_StartGame = "准备启动游戏";
        public const string GameLaunch_File_CopyRes = "复制资源文件";
        public const string GameLaunch_Update_ResVerFile = "更新资源列表";
        public const string GameLaunch_Update_DownloadResFie = "下载资源文件";
        public const string GameLaunch_Error_GetServerResVerFileFail = "无法更新资源列表，请检查网络连接后重试";
        public const string GameLaunch_Error_DownloadFileFail = "下载资源文件失败，请检查网络连接后重试";
        public const string Account_NullAccountOrPWD = "密码或账号不能为空";
        public const string Account_InvaildPhoneNum = "请输入有效的手机号";
        /// <summary>
        /// The 6 to 18 range exists only in this text; nothing in this class checks it.
        /// </summary>
        public const string Account_InvaildPWD = "请输入6~18位密码";
        /// <summary>
        /// This and the next nickname cost text each take one {0} argument.
        /// </summary>
        public const string Home_MainUser_RemindCoinChangeNickName = "修改昵称需要花费{0}金币";
        public const string Home_MainUser_NoCoinChangeNickName = "修改昵称需要花费{0}金币，当前的金币不足";
        public const string Home_MainUser_RC_STILL_IN_GAME = "修改失败，当前仍在游戏中";
        /// <summary>
        /// The 7-character limit is part of the text only and is not enforced here.
        /// </summary>
        public const string Home_MainUser_RC_INVALID_NICKNAME_LEN = "修改失败，昵称长度不能超过7个字";
        public const string Home_MainUser_RC_NICKNAME_ALREADY_USED = "修改失败，昵称已被他人使用";
        public const string Home_MainUser_RC_NOT_ENOUGH_SCORE = "修改失败，当前金币不足";
        public const string Home_MainUser_RC_SENSITIVE_WORD_FOUND = "修改失败，昵称里含有非法字符";
        public const string Home_MainUser_RC_SAME_NICKNAME = "修改失败，新昵称和旧昵称相同";
        public const string Home_MainUser_RC_OTHER = "修改失败";
        public const string SafeBox_RC_INVALID_SCORE = "请求失败,无效的金币";
        public const string SafeBox_RC_NO_SCORE_INFO_RECORD = "请求失败,没有金币记录";
        public const string SafeBox_RC_NOT_ENOUGH_MONEY = "请求失败,没有足够的金币";
        public const string SignAward_HasSinged = "已领取过签到奖励，请下次继续";
        public const string SignAward_SingOutTime = "已过期，无法签到";
        public const string Store_BuyFail = "产品购买失败";
        public const string Game_NullGameNoteItem = "游戏场次不存在，请联系客服";
        public const string Game_NotHaveEnoughScoreToHit = "当前金币不足以使用该倍数的锤子,请切换低倍数的锤子";
        public const string Game_NoBenefitScoreCoinToday = "今天已无救济金可领,请明天再来领取";
        public const string GameFarm_InVaildGameID = "GameID不可为空";
        public const string GameFarm_MonsterIsMaxWight = "该动物已经达到最大体重，无法再喂食";
        public const string GameFarm_CannotSmallThanFeedMinNum = "不可小于最小投喂数量";
        public const string GameFarm_NotEnouthFeedItem = "饲料不足";
        public const string GameFarm_CannotDigHole = "等级不足，请提升园区等级";
        public const string GameFarm_UnInit = "动物园配置未初始化，请重新进入动物园";
        /// <summary>
        /// Needs two arguments; {0} comes before {1} in the text.
        /// </summary>
        public const string GameFarm_InVaildFeedItemNum = "必须大于{0}最小投喂数量{1}";
    }
}
