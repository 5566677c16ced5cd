/*
 * One milestone chest on the cumulative sign-in bar, drawn closed or open and labelled with the
 * current count over the days it needs. SetData shows either a coin amount with its icon or a VIP
 * item name with days, and caches the state that OnBtnGet and OnRsqDoSign rely on. A tap on an
 * unopened chest asks SignAwardModule to sign for its milestone day, and the reply handler
 * unsubscribes, shows the matching reward popup and then draws the chest open.
 */
using SysaRix.EG_Unity.UI;
using UnityEngine;
using ElmeTia.Module;
using UnityEngine.UI;
using SysaRix;
using ElmeTia.GlobalUI;
using ElmeTia.ConfigData;
using ElmeTia.ClientServices;

namespace ElmeTia.UI
{
    public class ViewCumulativeBox : UIViewUnit
    {
        [SerializeField]
        private Button  m_BtnGet;
        [SerializeField]
        private Image m_ImageClose;
        [SerializeField]
        private Image m_ImageOpen;
        [SerializeField]
        private Text m_TextAward;
        [SerializeField]
        private Text m_TextDayInfo;

        [SerializeField]
        private Image m_ImageAwardIcon;

        private bool    m_isOpen;
        /// <summary>
        /// Both start at 1 until SetData supplies real values, and RefreshCurDay reuses m_signDay
        /// as the label's denominator.
        /// </summary>
        private int     m_curDay = 1;
        private int     m_signDay = 1;
        private long    m_orgScoreCoin;

        private void Awake()
        {
            m_BtnGet.onClick.AddListener(OnBtnGet);
        }
        
        public void SetData(bool isOpen, int curDay, long scoreCoin, int giftCoin, int signDay, int vipLv, int vipDay)
        {
            SetOpen(isOpen);
            // The count is wrapped in a colour tag over the required days, e.g. 5 signed toward a
            // 7-day chest reads 5/7 with the 5 coloured.
            m_TextDayInfo.text = string.Format("<Color=#00FCFF>{0}</Color>/{1}", curDay, signDay);

            m_isOpen = isOpen;
            m_curDay = curDay;
            m_signDay = signDay;
            m_orgScoreCoin = scoreCoin;

            // Coins take priority; otherwise the coin icon is hidden and the VIP reward is named,
            // and a missing VIP config leaves the text unchanged.
            if (0L < scoreCoin)
            {
                m_ImageAwardIcon.gameObject.SetActive(true);
                m_TextAward.text = string.Format("{0}", scoreCoin);
            }
            else
            {
                m_ImageAwardIcon.gameObject.SetActive(false);

                VIPConfigData vipConfigData = Singleton<GlobalConfigDataManager>.Instance.GetVIPConfigDataByID(vipLv);
                if (null != vipConfigData)
                {
                    m_TextAward.text = string.Format("{0}{1}天",
                        Singleton<ViewFactoryHelpManager>.Instance.GetItemName(vipConfigData.ItemIDStr),
                        vipDay);
                }
            }
        }

        /// <summary>
        /// Only the count label changes, while the open state and reward text stay as SetData left
        /// them.
        /// </summary>
        public void RefreshCurDay(int curDay)
        {
            m_curDay = curDay;
            m_TextDayInfo.text = string.Format("<Color=#00FCFF>{0}</Color>/{1}", m_curDay, m_signDay);
        }

        private void SetOpen(bool isOpen)
        {
            m_ImageClose.gameObject.SetActive(!isOpen);
            m_ImageOpen.gameObject.SetActive(isOpen);
        }
        
        private void OnBtnGet()
        {
            if (m_isOpen)
            {
                UIAPI.ShowNotifyMessage("已领取过签到奖励，请下次继续");
                return;
            }

            Singleton<ModuleManager>.Instance.GetModule<SignAwardModule>().OnRsqDoSignEvent.AddListener(OnRsqDoSign);
            // The listener is added before the request so the reply is caught, and the chest's
            // milestone day is sent as the day to sign.
            Singleton<ModuleManager>.Instance.GetModule<SignAwardModule>().DoSign(SignAwardModule.ESignType.cumulative, m_signDay);
        }

        private void OnRsqDoSign(loginServer.exchange.s2c.DoSign doSign)
        {
            // Removed first so each request is handled once, error replies included.
            Singleton<ModuleManager>.Instance.GetModule<SignAwardModule>().OnRsqDoSignEvent.RemoveListener(OnRsqDoSign);

            if (loginServer.exchange.s2c.DoSign.RetCode.RC_ERROR == doSign.code)
            {
                UIAPI.ShowNotifyMessage(doSign.msg);
                return;
            }

            // Same split as the continuous slots: a VIP level above zero together with coins picks
            // the multiplier popup, and anything else the generic reward list.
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

            // Taken: drawn open, and a second tap says so instead of claiming again.
            m_isOpen = true;
            SetOpen(true);
        }
    }
}
