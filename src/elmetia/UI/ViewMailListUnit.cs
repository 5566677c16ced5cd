/*
 * One row in the mailbox list, holding a mail's ID and type, a truncated title and body, and its
 * date. Pressing the row's button finds the open mailbox window and asks it to open this mail.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;
using ElmeTia.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI
{
    /// <summary>
    /// 邮箱列表Unit
    /// </summary>
    public class ViewMailListUnit : UIViewUnit
    {
        /// <summary>
        /// The length limit passed to Str2LimitLenthStr for both the title and the content preview.
        /// </summary>
        public const int MaxChsCharL = 27;
        public Text TextTitle;
        public Text TextContent;
        public Text TextTime;
        public Button BtnOpen;

        public int MailID;
        public int MailType;

        private void Awake()
        {
            BtnOpen.onClick.AddListener(OnOpen);
        }

        public void SetData(int mailID, string title, string content, string time, int mailType)
        {
            MailID = mailID;
            MailType = mailType;
            TextTitle.text = GameUtils.Str2LimitLenthStr(title, MaxChsCharL);
            TextContent.text = GameUtils.Str2LimitLenthStr(content, MaxChsCharL);
            // The time arrives already formatted; UIWndMailBox passes the short date.
            TextTime.text = time;
        }

        private void OnOpen()
        {
            UIPanel panel = Singleton<UIManager>.Instance.GetUI("UI/Mail/UIWndMailBox");
            // If the mailbox window is not found, or is not a UIWndMailBox, the click does
            // nothing.
            if (null == panel)
            {
                return;
            }
            var mailBox = panel as UIWndMailBox;
            if (null != mailBox)
            {
                mailBox.OpenMail(MailID, MailType);
            }
        }
    }
}
