/*
 * Shows the player's gift-coin balance and the score-coin amount it can be exchanged for, and
 * sends an exchange request when the button is pressed. The texts are refreshed on open and on
 * every user-data change while the window is enabled.
 */
using SysaRix;
using ElmeTia.ClientServices;
using ElmeTia.Module;
using ElmeTia.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI {
    public class UIWndExchangeScoreCoin : UIWndWithSimpleAnim {

        public Text TextGiftCoin;
        public Text TextScoreCoin; //体现可获金币量

        public Button BtnExchange;

        ExchangeScoreCoinModule m_exchangeScoreCoinModule;

        protected override void OnEnable() {
            base.OnEnable();
            // Paired with the removal in OnDisable, so the texts refresh only while the window is
            // active.
            Singleton<LoginOnlineManager>.Instance.MainUserData.OnUserDataChangeEvent.AddListener(OnUserDataChange);
        }

        protected override void OnDisable() {
            base.OnDisable();
            Singleton<LoginOnlineManager>.Instance.MainUserData.OnUserDataChangeEvent.RemoveListener(OnUserDataChange);
        }

        protected override void OnOpen(object arg = null) {
            base.OnOpen(arg);
            SetBasicData();
        }

        protected override void Init() {
            if (m_isInit) {
                return;
            }
            // Cached here so that OnExchange can use it without looking it up again.
            m_exchangeScoreCoinModule = Singleton<ModuleManager>.Instance.GetModule<ExchangeScoreCoinModule>();

            BtnExchange.onClick.AddListener(OnExchange);
            m_isInit = true;
        }

        private void SetBasicData() {
            TextGiftCoin.text = GameUtils.PlayerScore2Str(Singleton<LoginOnlineManager>.Instance.MainUserData.scoreInfo.present);
            // The displayed score is the gift balance times 20, computed as a long. For example,
            // 150 gift coins show as 3000.
            TextScoreCoin.text = GameUtils.PlayerScore2Str(Singleton<LoginOnlineManager>.Instance.MainUserData.scoreInfo.present * 20L);
        }

        private void OnUserDataChange() {
            SetBasicData();
        }

        #region 按钮
        void OnExchange() {
            // Requests the exchange of the whole current gift balance. The texts update through
            // OnUserDataChange.
            m_exchangeScoreCoinModule.PresentToScore(Singleton<LoginOnlineManager>.Instance.MainUserData.scoreInfo.present);
        } 
        #endregion
    }
}
