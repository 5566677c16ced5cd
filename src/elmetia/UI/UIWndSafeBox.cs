/*
 * Safe box window for moving score between the player's carried score and bank score. Each open,
 * and each user-data change while enabled, refreshes both balance texts. It also sets each
 * slider's range from 0 to the matching balance and zeroes the sliders and number views. The open
 * arg shows or hides the save panel. Slider moves are mirrored into the number views, and the
 * buttons send the slider value to the safe box module.
 */
using ElmeTia.ClientServices;
using ElmeTia.Module;
using ElmeTia.Utils;
using SysaRix;
using UnityEngine;
using UnityEngine.UI;
using ElmeTia.GlobalUI;

namespace ElmeTia.UI
{
    public class UIWndSafeBox : UIWndWithSimpleAnim
    {
        public Text TextUserScoreCoin;
        public Text TextUserBankCoin;


        public GameObject SaveContentRootGO;

        public Slider SliderSaveCoin;
        public Slider SliderGetCoin;

        public ViewCustomNumber VCNSaveCoin;
        public ViewCustomNumber VCNGetCoin;

        public Button BtnSaveCoin;
        public Button BtnGetCoin;


        private SafeBoxModule m_safeBoxModule;

        private bool m_isShowSaveCoinContent = true;

        protected override void OnEnable()
        {
            base.OnEnable();
            // Subscribing here and unsubscribing in OnDisable limits balance refreshes to the time
            // the window is active.
            LoginOnlineManager.Instance.MainUserData.OnUserDataChangeEvent.AddListener(OnUserDataChange);
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            LoginOnlineManager.Instance.MainUserData.OnUserDataChangeEvent.RemoveListener(OnUserDataChange);
        }

        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);

            // A null arg defaults to showing the save panel; any other arg must be a bool for the
            // cast below.
            if (null == arg)
            {
                arg = true;
            }

            m_isShowSaveCoinContent = (bool)arg;
            // The flag is kept so that OnUserDataChange rebuilds the window with the same panel
            // visibility.
            SetBasicData(m_isShowSaveCoinContent);
        }

        protected override void Init()
        {
            if (m_isInit)
            {
                return;
            }

            m_safeBoxModule = ModuleManager.Instance.GetModule<SafeBoxModule>();
            SliderSaveCoin.onValueChanged.AddListener(OnSliderSaveChange);
            SliderGetCoin.onValueChanged.AddListener(OnSliderGetChange);
            BtnSaveCoin.onClick.AddListener(OnSaveCoin);
            BtnGetCoin.onClick.AddListener(OnGetCoin);

            m_isInit = true;
        }

        /// <summary>
        /// Sets the basic data.
        /// </summary>
        private void SetBasicData(bool isShowSaveCoin)
        {
            SaveContentRootGO.SetActive(isShowSaveCoin);

            TextUserScoreCoin.text = GameUtils.PlayerScore2Str(LoginOnlineManager.Instance.MainUserData.scoreInfo.score);
            TextUserBankCoin.text = GameUtils.PlayerScore2Str(LoginOnlineManager.Instance.MainUserData.scoreInfo.insureScore);

            SliderSaveCoin.minValue = 0;
            // Example: with a score of 5000, the save slider runs from 0 to 5000, so at most the
            // whole carried score can be deposited; the get slider uses insureScore the same way.
            SliderSaveCoin.maxValue = LoginOnlineManager.Instance.MainUserData.scoreInfo.score;
            SliderSaveCoin.value = 0;

            SliderGetCoin.minValue = 0;
            SliderGetCoin.maxValue = LoginOnlineManager.Instance.MainUserData.scoreInfo.insureScore;
            SliderGetCoin.value = 0;

            VCNSaveCoin.SetNumber(0, false);
            VCNGetCoin.SetNumber(0, false);
        }

        /// <summary>
        /// 当玩家信息变更
        /// </summary>
        private void OnUserDataChange()
        {
            SetBasicData(m_isShowSaveCoinContent);
        }

        private void OnSliderSaveChange(float value)
        {
            // The float value is truncated to a whole number, so 1234.9 shows as 1234.
            VCNSaveCoin.SetNumber((long)value, false);
        }

        private void OnSliderGetChange(float value)
        {
            VCNGetCoin.SetNumber((long)value, false);
        }

        private void OnSaveCoin()
        {
            // Sends the same truncated value that the number view shows.
            m_safeBoxModule.DespositScore((long)SliderSaveCoin.value);
        }

        private void OnGetCoin()
        {
            m_safeBoxModule.DrawScore((long)SliderGetCoin.value);
        }
    }
}
