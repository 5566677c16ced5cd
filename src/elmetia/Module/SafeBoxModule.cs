/*
 * Sends three bank requests to the login server (read both balances, deposit, withdraw) and
 * handles their replies. Each request shows a wait message keyed by its request type name and goes
 * through SendWaitBack with the same code for the request and the expected reply. The matching
 * reply handler then closes the wait message under that same key. The balance reply writes both
 * amounts into the shared main user data and raises its change event. Deposit and withdraw replies
 * carry only a return code, which is turned into a notice.
 */
#define ENABLE_LOG
using SysaRix;
using SysaRix.Codec;
using SysaRix.EG_Debuger;
using ElmeTia.ClientServices;
using ElmeTia.GlobalUI;
using ElmeTia.Utils;
using loginServer.exchange.c2s;
using loginServer.exchange.s2c;
namespace ElmeTia.Module
{
    public class SafeBoxModule : BusinessModule
    {
        //
        // 获取银行信息;
        //
        public void GetBankInfo()
        {
            // The second argument is the key for this wait message, and OnRsq0x000410 closes it
            // with the identical string. If the two strings drift apart, the message never closes.
            UIAPI.ShowDoingWaitMessage("正在请求", "loginServer.exchange.c2s.GetBankInfo");

            loginServer.exchange.c2s.GetBankInfo iGetBankInfo = new loginServer.exchange.c2s.GetBankInfo();

            // The request and the expected reply share code 0x000410. The failure action and
            // timeout come from OnlineUtils.
            LoginOnlineManager.Instance.SendWaitBack(
                0x000410u,
                iGetBankInfo.NSerialize<loginServer.exchange.c2s.GetBankInfo>(),
                0x000410u,
                this.OnRsq0x000410,
                OnlineUtils.InstanceOnFailAction("loginServer.exchange.c2s.GetBankInfo"),
                OnlineUtils.NormalTimtOut);
        }

        //
        // 存入金币_设置金币
        //
        public void DespositScore(long scoreCoin)
        {
            UIAPI.ShowDoingWaitMessage("正在请求", "loginServer.exchange.c2s.DespositScore");

            loginServer.exchange.c2s.DespositScore iDespositScore = new loginServer.exchange.c2s.DespositScore();
            // The amount is sent as given, with no range check here. A rejection comes back as a
            // return code that ShowBankRetCodeMessage displays.
            iDespositScore.score = scoreCoin;

            LoginOnlineManager.Instance.SendWaitBack(
                0x000411u,
                iDespositScore.NSerialize<loginServer.exchange.c2s.DespositScore>(),
                0x000411u,
                this.OnRsq0x000411,
                OnlineUtils.InstanceOnFailAction("loginServer.exchange.c2s.DespositScore"),
                OnlineUtils.NormalTimtOut);
        }

        //
        // 提取金币_取出金币
        //
        public void DrawScore(long scoreCoin)
        {
            UIAPI.ShowDoingWaitMessage("正在请求", "loginServer.exchange.c2s.DrawScore");

            loginServer.exchange.c2s.DrawScore iDrawScore = new loginServer.exchange.c2s.DrawScore();
            iDrawScore.score = scoreCoin;

            LoginOnlineManager.Instance.SendWaitBack(
                0x000412u,
                iDrawScore.NSerialize<loginServer.exchange.c2s.DrawScore>(),
                0x000412u,
                this.OnRsq0x000412,
                OnlineUtils.InstanceOnFailAction("loginServer.exchange.c2s.DrawScore"),
                OnlineUtils.NormalTimtOut);
        }

        void OnRsq0x000410(byte[] bytes)
        {
            UIAPI.CloseDoingWaitMessage("loginServer.exchange.c2s.GetBankInfo");

            var iGetBankInfo = bytes.NDeserialize<loginServer.exchange.s2c.GetBankInfo>();

            DebugHelper.Log("OnRsq0x000410, score: {0}, insureScore: {1}", iGetBankInfo.score, iGetBankInfo.insureScore);

            // Both balances are written before the change event fires, so listeners read the new
            // values.
            LoginOnlineManager.Instance.MainUserData.scoreInfo.score = iGetBankInfo.score;
            LoginOnlineManager.Instance.MainUserData.scoreInfo.insureScore = iGetBankInfo.insureScore;

            LoginOnlineManager.Instance.MainUserData.OnUserDataChangeEvent.Invoke();
        }

        void OnRsq0x000411(byte[] bytes)
        {
            UIAPI.CloseDoingWaitMessage("loginServer.exchange.c2s.DespositScore");

            var iDespositScore = bytes.NDeserialize<loginServer.exchange.s2c.DespositScore>();

            DebugHelper.Log("OnRsq0x000411, code: {0}", iDespositScore.code);

            // No balances are updated here. GetBankInfo is the only path shown that refreshes them
            // after a deposit.
            this.ShowBankRetCodeMessage(iDespositScore.code);
        }

        void OnRsq0x000412(byte[] bytes)
        {
            UIAPI.CloseDoingWaitMessage("loginServer.exchange.c2s.DrawScore");

            var iDrawScore = bytes.NDeserialize<loginServer.exchange.s2c.DrawScore>();

            DebugHelper.Log("OnRsq0x000412, code: {0}", iDrawScore.code);

            this.ShowBankRetCodeMessage(iDrawScore.code);
        }

        /// <summary>
        /// Each known code maps to one notice, and any other code shows nothing. The success text
        /// is shared by deposit and withdraw.
        /// </summary>
        void ShowBankRetCodeMessage(BankRetCode code)
        {
            if (BankRetCode.RC_OK == code)
            {
                UIAPI.ShowNotifyMessage("设置成功");
            }
            else if (BankRetCode.RC_STILL_IN_GAME == code)
            {
                UIAPI.ShowNotifyMessage("修改失败，当前仍在游戏中");
            }
            else if (BankRetCode.RC_INVALID_SCORE == code)
            {
                UIAPI.ShowNotifyMessage("请求失败,无效的金币");
            }
            else if (BankRetCode.RC_NO_SCORE_INFO_RECORD == code)
            {
                UIAPI.ShowNotifyMessage("请求失败,没有金币记录");
            }
            else if (BankRetCode.RC_NOT_ENOUGH_MONEY == code)
            {
                UIAPI.ShowNotifyMessage("请求失败,没有足够的金币");
            }
        }
    }
}
