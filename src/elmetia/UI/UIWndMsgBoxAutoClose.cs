/*
 * Shows a string message in a window on layer 6000 that plays the base pop-in animation and closes
 * itself through UIManager two seconds after opening.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ElmeTia.UI
{
    public class UIWndMsgBoxAutoClose : UIWndWithSimpleAnim
    {
        public Text txtContent;
        protected override void OnOpen(object arg = null)
        {
            IsCloseOtherWnd = false;//是否关闭其它窗体UI

            base.OnOpen(arg);
            // An argument that is not a string leaves the text null.
            txtContent.text = arg as string;

            this.UILayer = 6000;//最高窗口的层级

            base.StartCoroutine(WaitClose(2.0f));
        }

        protected override void Init()
        {
            if (m_isInit)
            {
                return;
            }
            m_isInit = true;
        }

        IEnumerator WaitClose(float waitTime)
        {
            yield return new WaitForSeconds(waitTime);
            // Closes by the GameObject name, so it must match the name UIManager registered.
            UIManager.Instance.CloseWindow(this.name);
        }
    }
}
