/*
 * Fills the mailbox list from MailModule's ServerMailList. Server award mails come first, then
 * owner mails, and each becomes an instantiated prefab row under ContentT. Each row is a
 * ViewMailListUnit, and its open button calls back into OpenMail. OpenMail looks up the full
 * MailInfo by ID and type and opens the mail content window with it. DelMail removes a single row
 * by mail ID. Init caches the mail module that LoadMails and OpenMail depend on.
 */
using UnityEngine;
using UnityEngine.UI;
using SysaRix;
using ElmeTia.Module;
using loginServer.mail.s2c;
using SysaRix.EG_Unity.UI;
using SysaRix.EG_Unity.Utils;
using SysaRix.EG_Core.Utils;

namespace ElmeTia.UI
{
    /// <summary>
    /// 邮箱界面
    /// </summary>
    public class UIWndMailBox : UIWndWithSimpleAnim
    {
        public GameObject UIItemPrefab;
        public Transform ContentT;

        private MailModule m_mailModule = null;

        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);
            // The list is rebuilt on every open, so it reflects the module's current data.
            LoadMails();
        }

        protected override void Init()
        {
            if (m_isInit)
            {
                return;
            }
            m_mailModule = Singleton<ModuleManager>.Instance.GetModule<MailModule>();
            m_isInit = true;
        }

        private void LoadMails()
        {
            // If the module has not received mails yet, the method returns before clearing, so any
            // rows already present are left in place.
            if(!m_mailModule.IsGetMails)
            {
                return;
            }
            // Clears the old rows before adding, so reopening the window does not duplicate
            // entries.
            RemoveAllMails();
            int wCount = m_mailModule.ServerMailList.serverAwardList.Count;
            for(int i=0;i<wCount;++i)
            {
                AddMail(m_mailModule.ServerMailList.serverAwardList[i]);
            }
            wCount = m_mailModule.ServerMailList.ownerList.Count;
            for (int i = 0; i < wCount; ++i)
            {
                AddMail(m_mailModule.ServerMailList.ownerList[i]);
            }
        }

        private void AddMail(MailInfo mailInfo)
        {
            GameObject go = GameObject.Instantiate(UIItemPrefab) as GameObject;
            // Passing false keeps the prefab's local position, rotation and scale relative to
            // ContentT, instead of its world placement.
            go.transform.SetParent(ContentT, false);
            go.SetActive(true);

            ViewMailListUnit viewUnit = go.GetComponent<ViewMailListUnit>();
            int mailID = mailInfo.mailID;
            string title = mailInfo.title;
            string content = mailInfo.content;
            // The creation timestamp is converted and formatted with the "d" pattern, the short
            // date of the current culture, so only the date shows and not the time.
            var time = TimeUtils.StampToDateTime(mailInfo.createTime);
            viewUnit.SetData(mailID, title, content, time.ToString("d"), mailInfo.mailType);
        }

        private void RemoveMail(int mailID, int mailType)
        {
            // This only finds active rows, since inactive children are skipped by default.
            ViewMailListUnit[] wUnits = ContentT.GetComponentsInChildren<ViewMailListUnit>();
            for(int i=0;i<wUnits.Length;++i)
            {
                // Rows are matched on MailID alone; mailType plays no part in the match. Only the
                // first match is destroyed, and Unity removes it at the end of the frame.
                if(wUnits[i].MailID == mailID)
                {
                    if(null != wUnits[i])
                    {
                        GameObject.Destroy(wUnits[i].gameObject);
                        break;
                    }
                }
            }
        }

        private void RemoveAllMails()
        {
            GameObjectUtils.DelAllChilds(ContentT);
        }

        public void OpenMail(int mailID, int mailType)
        {
            MailInfo mailInfo = m_mailModule.GetMailInfoByID(mailID, mailType);
            Singleton<UIManager>.Instance.OpenWindow("UI/Mail/UIWndMailContent", mailInfo);
        }

        public void DelMail(int mailID, int mailType)
        {
            RemoveMail(mailID, mailType);
        }
    }
}
