/*
 * Message box window that shows a title and content and closes itself through UIManager after
 * LiveTime seconds when that value is positive. Reopening stops any pending close timer, so a
 * timer from an earlier message cannot close the new one.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace SysaRix.EG_Unity.UI
{
    public class UIMsgBoxAutoClose : UIWindow
    {
        public class UIMsgBoxArg
        {
            public string   Title = "";
            public string   Content = "";
            /// <summary>
            /// Any value of zero or below, including this default, keeps the box open until it is
            /// closed elsewhere.
            /// </summary>
            public float    LiveTime = -999f;
        }

        private Coroutine               m_coroutineAutoClose = null;
        private UIMsgBoxArg             m_arg = null;

        public Text                     txtContent;
        public UIBehaviour              ctlTitle;

        protected override void OnOpen(object arg = null)
        {
            // Stops the old timer before the new argument is applied.
            if (m_coroutineAutoClose != null) 
            {
                StopCoroutine(m_coroutineAutoClose);
            }
            
            base.OnOpen(arg);

            // arg is expected to be a UIMsgBoxArg; its fields are read right away.
            m_arg = arg as UIMsgBoxArg;
            txtContent.text = m_arg.Content;
            UIUtils.SetChildText(ctlTitle, m_arg.Title);
            // Hides the title control when the title is empty.
            UIUtils.SetActive(ctlTitle, !string.IsNullOrEmpty(m_arg.Title));
            UILayer = 3000;

            if (m_arg.LiveTime > 0)
            {
                m_coroutineAutoClose = StartCoroutine(WaitClose(m_arg.LiveTime));
            }
        }

        protected override void OnClose(object arg = null)
        {
            base.OnClose(arg);
        }
        
        IEnumerator WaitClose(float waitTime)
        {
            yield return new WaitForSeconds(waitTime);
            // Closes by this GameObject's name.
            Singleton<UIManager>.Instance.CloseWindow(this.name);
        }
    }
}
