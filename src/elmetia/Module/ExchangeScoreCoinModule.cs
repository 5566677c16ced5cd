/*
 * Sends a request to convert a gift-coin amount into score coins and reports the server's answer
 * as a notice. PresentToScore shows a wait message and serialises the request. It then sends the
 * request with OnRsq0x000400 as the reply handler and a failure action keyed by the same string.
 * The reply handler closes that wait message, deserialises the response, logs its code and turns
 * it into a success or failure notice.
 */
using SysaRix;
using SysaRix.Codec;
using SysaRix.EG_Debuger;
using SysaRix.EG_Unity.UI;
using ElmeTia.ClientServices;
using ElmeTia.GlobalUI;
using ElmeTia.UI;
using ElmeTia.Utils;

namespace ElmeTia.Module
{
    public class ExchangeScoreCoinModule : BusinessModule
    {
        #region Methods

        // 礼券兑换金币
        public void PresentToScore(long giftCoin)
        {
            // This key must match the one closed in OnRsq0x000400 and the one given to the fail
            // action.
            UIAPI.ShowDoingWaitMessage("正在请求", "loginServer.exchange.c2s.PresentToScore");

            var c2s = new loginServer.exchange.c2s.PresentToScore
            {
                present = giftCoin
            };

            // 1024 is passed both as the outgoing value and as the expected reply value.
            Singleton<LoginOnlineManager>.Instance.SendWaitBack(1024, PBSerializer.NSerialize(c2s), 1024, OnRsq0x000400,
                OnlineUtils.InstanceOnFailAction("loginServer.exchange.c2s.PresentToScore"), OnlineUtils.NormalTimtOut);
        }

        private void OnRsq0x000400(byte[] bytes)
        {
            UIAPI.CloseDoingWaitMessage("loginServer.exchange.c2s.PresentToScore");

            var s2c = PBSerializer.NDeserialize<loginServer.exchange.s2c.PresentToScore>(bytes);
            DebugHelper.Log("OnRsq0x000400, code: {0}", s2c.code);

            // The notice depends only on the code; any other response fields are not used.
            ShowRetCodeMessage(s2c.code);
        }

        /// <summary>
        /// Only RetCode.RC_OK counts as success. Every other code gets the same failure notice.
        /// </summary>
        private void ShowRetCodeMessage(loginServer.exchange.s2c.PresentToScore.RetCode code)
        {
            if (loginServer.exchange.s2c.PresentToScore.RetCode.RC_OK == code)
            {
                UIAPI.ShowNotifyMessage("设置成功");
                return;
            }
            UIAPI.ShowNotifyMessage("请求失败");

        }
        #endregion
    }
}
