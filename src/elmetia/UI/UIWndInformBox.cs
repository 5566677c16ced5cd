/*
 * Lists server mails as clickable items and shows the selected mail's content and expiry date.
 * Opening raises the window layer, hides the item template and rebuilds the list from the mail
 * module's common list. After the frame ends, it selects the first item. Items call back through
 * OpenInform and DelInform. Closing asks the home module to show its first mail box.
 */
using SysaRix;
using SysaRix.EG_Core;
using SysaRix.EG_Core.Utils;
using SysaRix.EG_Unity.UI;
using SysaRix.EG_Unity.Utils;
using ElmeTia.ClientServices;
using ElmeTia.Module;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI
{
    public class UIWndInformBox : UIWndWithSimpleAnim
    {
        public GameObject UIItemPrefab;

        public Transform ContentT;

        public Text TextContent;

        public Text TextEndTime;

        private MailModule m_mailModule;

        private ViewItemInformListUnit m_curSelectUnit;

        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);

            m_uiLayer = 2500;
            // The template stays inactive so that only the instantiated copies appear; AddInform
            // activates each copy.
            UIItemPrefab.gameObject.SetActive(false);

            LoadInforms();
            // Unity's Destroy is deferred, so children removed by RemoveAllInforms still count
            // until the frame ends; waiting lets childCount and GetChild(0) see only the new
            // items.
            StartCoroutine(WaitOpenFirstInform());
        }

        protected override void Init()
        {
            if (m_isInit)
            {
                return;
            }

            m_mailModule = ModuleManager.Instance.GetModule<MailModule>();

            m_isInit = true;
        }

        protected override void OnClose(object arg = null)
        {
            base.OnClose(arg);

            ModuleManager.Instance.GetModule<HomeModule>().ShowFirstMailBox();
        }

        /// <summary>
        /// Load informs.
        /// </summary>
        private void LoadInforms()
        {
            // Until the module reports mails fetched, the existing list is left as it is, not
            // cleared.
            if (!m_mailModule.IsGetMails)
            {
                return;
            }

            RemoveAllInforms();

            int count = m_mailModule.ServerMailList.commonList.Count;
            for (int i = 0; i < count; i++)
            {
                AddInform(m_mailModule.ServerMailList.commonList[i]);
            }
        }

        /// <summary>
        /// Adds the inform.
        /// </summary>
        /// <param name="mailInfo">Mail info.</param>
        private void AddInform(loginServer.mail.s2c.MailInfo mailInfo)
        {
            GameObject gblItem = GameObject.Instantiate(UIItemPrefab);
            gblItem.transform.SetParent(ContentT, false);
            gblItem.SetActive(true);

            // Each item gets the mail's ID, type and title; OpenInform later uses the ID and type
            // together to look up the full mail.
            gblItem.GetComponent<ViewItemInformListUnit>().SetData(mailInfo.mailID, mailInfo.mailType, mailInfo.title);
        }

        /// <summary>
        /// Removes the inform.
        /// </summary>
        /// <param name="mailID">Mail ID.</param>
        private void RemoveInform(int mailID)
        {
            ViewItemInformListUnit[] viItems;
            viItems = ContentT.GetComponentsInChildren<ViewItemInformListUnit>();

            // Only the first item with a matching ID is destroyed; an unknown ID leaves the list
            // unchanged.
            for (int index = 0; index < viItems.Length; ++index)
            {
                if (viItems[index].MailID == mailID)
                {
                    GameObject.Destroy(viItems[index].gameObject);
                    break;
                }
            }
        }

        /// <summary>
        /// Removes the all informs.
        /// </summary>
        private void RemoveAllInforms()
        {
            GameObjectUtils.DelAllChilds(ContentT);
        }

        private void ChangeSelectUnit(ViewItemInformListUnit viilUnit)
        {
            // Only a different, previously selected item is reset to Normal; reselecting the same
            // item keeps its state.
            if (null != m_curSelectUnit && m_curSelectUnit != viilUnit)
            {
                m_curSelectUnit.SwitchUIState(ViewItemInformListUnit.EUIStateType.Normal);
            }

            m_curSelectUnit = viilUnit;
        }

        private IEnumerator WaitOpenFirstInform()
        {
            yield return new WaitForEndOfFrame();

            if (ContentT.childCount > 0)
            {
                m_curSelectUnit = ContentT.GetChild(0).GetComponent<ViewItemInformListUnit>();
                m_curSelectUnit.SelectUnit();
            }
            else
            {
                m_curSelectUnit = null;
            }
        }

        public void OpenInform(int mailID, int mailType, ViewItemInformListUnit viilUnit)
        {
            ChangeSelectUnit(viilUnit);

            loginServer.mail.s2c.MailInfo mailInfo = m_mailModule.GetMailInfoByID(mailID, mailType);
            TextContent.text = mailInfo.content;
            TextContent.gameObject.SetActive(true);

            // The expiry date (endTime), shown in the short date format of the current culture,
            // followed by the expiry suffix.
            TextEndTime.text = TimeUtils.StampToDateTime(mailInfo.endTime).ToString("d") + "到期";
            TextEndTime.gameObject.SetActive(true);
        }

        /// <summary>
        /// Only removes the list item; the mail module and the shown content text are not touched.
        /// </summary>
        public void DelInform(int mailID)
        {
            RemoveInform(mailID);
        }
    }
}
