/*
 * One day's slot in the continuous sign-in row: it shows a single reward kind, marks itself taken,
 * and glows when its day matches the current count. SetData caches the day values and the
 * configured coin amount, which OnBtnGet later uses to ask SignAwardModule to sign that day. The
 * reply comes through OnRsqDoSignEvent, and OnRsqDoSign unsubscribes, picks either the VIP
 * multiplier popup or the plain reward popup, and marks the slot taken.
 */
using SysaRix.EG_Unity.UI;
using UnityEngine.UI;
using UnityEngine;
using SysaRix;
using ElmeTia.Module;
using ElmeTia.GlobalUI;
using ElmeTia.ConfigData;
using ElmeTia.ClientServices;

namespace ElmeTia.UI
{
    public class ViewContinuousSignBtn : UIViewUnit
    {
        [SerializeField]
        private Image   m_imageCurGlow;
        [SerializeField]
        private GameObject  m_scoreCoinGO;
        [SerializeField]
        private GameObject  m_giftCoinGO;
        [SerializeField]
        private GameObject  m_vipGO;
        [SerializeField]
        private Image       m_iamgeVipLvIcon;
        [SerializeField]
        private Button  m_btnGet;
        [SerializeField]
        private Text    m_textAward;
        [SerializeField]
        private Image   m_imageSigned;

        /// <summary>
        /// Mirrors the taken state drawn by SetGet, and OnBtnGet refuses a second claim while it is
        /// true.
        /// </summary>
        private bool    m_isGet;
        /// <summary>
        /// The configured coin amount, kept so the VIP popup can show it beside the server's
        /// multiplied amount.
        /// </summary>
        private long    m_orgScoreCoin;
        private int     m_curDay;
        private int     m_signDay;

        private void Awake()
        {
            m_btnGet.onClick.AddListener(OnBtnGet);
        }

        public void SetData(bool isGet, int curDay, int signDay, long scoreCoin, int giftCoin, int vipLv, int vipDay)
        {
            m_curDay = curDay;
            m_signDay = signDay;
            m_orgScoreCoin = scoreCoin;

            // Only one reward kind is shown, chosen in the order coins, gift coins, VIP; e.g.
            // score 0 and gift 20 shows the gift group with 20 even if a VIP level is also set.
            if (0 < scoreCoin)
            {
                ShowScoreCoin(scoreCoin);
            }
            else if (0 < giftCoin)
            {
                ShowGiftCoin(giftCoin);
            }
            else
            {
                ShowVIP(vipLv, vipDay);
            }

            SetGet(isGet);

            // ViewSignAward passes the continuous count from GetSignNum as curDay, so a count of 3
            // lights the slot whose signDay is 3.
            m_imageCurGlow.gameObject.SetActive(m_curDay == m_signDay);
        }

        private void ShowScoreCoin(long scoreCoin)
        {
            m_scoreCoinGO.gameObject.SetActive(true);
            m_giftCoinGO.gameObject.SetActive(false);
            m_vipGO.gameObject.SetActive(false);
            m_textAward.text = string.Format("{0}", scoreCoin);
        }

        private void ShowGiftCoin(int giftCoin)
        {
            m_scoreCoinGO.gameObject.SetActive(false);
            m_giftCoinGO.gameObject.SetActive(true);
            m_vipGO.gameObject.SetActive(false);
            m_textAward.text = string.Format("{0}", giftCoin);
        }

        private void ShowVIP(int vipLv, int vipDay)
        {
            m_scoreCoinGO.gameObject.SetActive(false);
            m_giftCoinGO.gameObject.SetActive(false);
            m_vipGO.gameObject.SetActive(true);

            // With no config for the level, the icon and text keep whatever they held before, and
            // only the VIP group is switched on.
            VIPConfigData vipConfigData = Singleton<GlobalConfigDataManager>.Instance.GetVIPConfigDataByID(vipLv);
            if (null != vipConfigData)
            {
                m_iamgeVipLvIcon.sprite = Singleton<ViewFactoryHelpManager>.Instance.GetItemSprite(vipConfigData.ItemIDStr);
                m_textAward.text = string.Format("{0}{1}天",
                    Singleton<ViewFactoryHelpManager>.Instance.GetItemName(vipConfigData.ItemIDStr),
                    vipDay);
            }
        }

        private void SetGet(bool isGet)
        {
            m_isGet = isGet;
            m_imageSigned.gameObject.SetActive(isGet);
        }
        
        private void OnBtnGet()
        {
            if (m_isGet)
            {
                UIAPI.ShowNotifyMessage("已领取过签到奖励，请下次继续");
                return;
            }

            // Subscribing before the request means the reply cannot be missed, and the handler
            // removes itself when it runs.
            Singleton<ModuleManager>.Instance.GetModule<SignAwardModule>().OnRsqDoSignEvent.AddListener(OnRsqDoSign);
            Singleton<ModuleManager>.Instance.GetModule<SignAwardModule>().DoSign(SignAwardModule.ESignType.continuous, m_signDay);
        }

        private void OnRsqDoSign(loginServer.exchange.s2c.DoSign doSign)
        {
            // Unsubscribing first means each request is handled once, even when the reply is an
            // error.
            Singleton<ModuleManager>.Instance.GetModule<SignAwardModule>().OnRsqDoSignEvent.RemoveListener(OnRsqDoSign);

            if (loginServer.exchange.s2c.DoSign.RetCode.RC_ERROR == doSign.code)
            {
                UIAPI.ShowNotifyMessage(doSign.msg);
                return;
            }

            // The multiplier popup is used only when the reply has a VIP level above zero and a
            // coin amount above zero; otherwise the generic popup lists coins, gift coins and VIP
            // days from the sign record.
            if (0 < doSign.vipInfo.memberOrder &&
                0 < doSign.sign.score)
            {
                UIAPI.ShowVIPGetMultScorCoin(new UIWidgetVIPGetMultScoreCoin.OpenParam()
                {
                    OrgScoreCoin = m_orgScoreCoin,
                    MultScoreCoin = doSign.sign.score,
                    VIPLv = doSign.vipInfo.memberOrder,
                    MultStr = doSign.vipInfo.multipleNum,
                    NextVIPLv = doSign.vipInfo.memberOrder + 1,
                });
            }
            else
            {
                UIAPI.ShowGetItems(new UIwidgetGetItems.ItemsInfo()
                {
                    ScoreCoin = doSign.sign.score,
                    VIPLv = doSign.sign.memberOrder,
                    VIPDays = doSign.sign.memberDays,
                    GiftCoin = doSign.sign.present,
                });
            }   

            // Reached only on success, so an error reply leaves the slot claimable for another
            // try.
            SetGet(true);
        }
    }
}
