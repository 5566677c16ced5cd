/*
 * Modal dialog with content text and OK and Cancel buttons. Each button closes the window and then
 * raises OnMsgBoxClickEvent with 1 for OK or 0 for Cancel, which the UIAPI helpers wire to their
 * callers.
 */
using UnityEngine;
using UnityEngine.UI;
using SysaRix.EG_Unity.UI;
using ElmeTia.ClientServices;
using SysaRix;

namespace ElmeTia.UI
{
    /// <summary>
    /// 对话框
    /// </summary>
    public class UIWndMsgBox : UIWndWithSimpleAnim
    {
        /// <summary>
        /// Raised after Close, so listeners run with the window already closed.
        /// </summary>
        public EGMessageEvent<int> OnMsgBoxClickEvent = new EGMessageEvent<int>();

        /// <summary>
        /// 内容文字
        /// </summary>
        public Text txtContent;

        /// <summary>
        /// 确定按钮
        /// </summary>
        public Button BtnOK;
        
        /// <summary>
        /// 取消按钮
        /// </summary>
        public Button BtnCancel;

        protected override void OnOpen(object arg = null)
        {
            // 模态窗口
            IsCloseOtherWnd = false;
            // IsCloseOtherWnd is already false when the base opening logic runs. An argument that
            // is not a string leaves the text null.
            base.OnOpen(arg);
            txtContent.text = arg as string;
            UILayer = 6000;
        }
        
        protected override void Init()
        {
            // m_isInit keeps the button listeners from being added twice if Init runs again.
            if (m_isInit) return;
            BtnOK.onClick.AddListener(OnBtnOK);
            BtnCancel.onClick.AddListener(OnBtnCancel);
            m_isInit = true;
        }
        
        private void OnBtnOK()
        {
            Close();
            OnMsgBoxClickEvent.Invoke(1);
        }
        
        private void OnBtnCancel()
        {
            Close();
            OnMsgBoxClickEvent.Invoke(0);
        }
    }
}
