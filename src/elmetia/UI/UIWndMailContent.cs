/*
 * Shows one mail in detail. The MailInfo arrives as the open argument, and the title, content and
 * rewards are filled from it. Reward rows and the get button appear only when the mail carries
 * gold, VIP days or presents. Pressing get passes the stored mail to
 * MailModule.ReceiveMailRewards.
 */
using UnityEngine.UI;
using SysaRix;
using loginServer.mail.s2c;
using SysaRix.EG_Debuger;

namespace ElmeTia.UI
{
    /// <summary>
    /// 邮件内容详情界面
    /// </summary>
    public class UIWndMailContent : UIWndWithSimpleAnim
    {
        public Text TextTitle;
        public Text TextContent;
        public ViewRewardsShow VRewards;

        public Button BtnGet;

        private MailInfo m_mailInfo;

        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);
            // The layer is assigned after base.OnOpen on each open.
            UILayer = 2500;
            m_mailInfo = arg as MailInfo;
            // A missing argument or one of the wrong type both end up null here, so the window
            // logs the error and closes itself instead of showing empty fields.
            if(null == m_mailInfo)
            {
                DebugHelper.LogError("mailinfo error, is null");
                Close();
                return;
            }
            TextTitle.text = m_mailInfo.title;
            TextContent.text = m_mailInfo.content;
            // The vip level is not part of this check. A mail with a VIP level but zero vipDays
            // therefore counts as reward-free, which matches ViewRewardsShow needing both values
            // to add a VIP row.
            if(0 >= m_mailInfo.gold && 0 >= m_mailInfo.vipDays && 0 >= m_mailInfo.present)
            {
                BtnGet.gameObject.SetActive(false);
                VRewards.gameObject.SetActive(false);
                return;
            }

            VRewards.SetData(m_mailInfo.gold, m_mailInfo.vip, m_mailInfo.vipDays, m_mailInfo.present);
            VRewards.gameObject.SetActive(true);
            BtnGet.gameObject.SetActive(true);
        }

        protected override void Init()
        {
            if (m_isInit)
            {
                return;
            }
            BtnGet.onClick.AddListener(ReceiveMailRewards);
            m_isInit = true;
        }

        public void ReceiveMailRewards()
        {
            var mailMoudle = Singleton<ModuleManager>.Instance.GetModule<Module.MailModule>();
            if (null != mailMoudle)
            {
                mailMoudle.ReceiveMailRewards(m_mailInfo);
            }
        }
    }
}
