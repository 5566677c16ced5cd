/*
 * Runs a slide-in game menu whose buttons close it, open settings, or broadcast exit and
 * next-table requests through the message center. Init registers the four click handlers once,
 * guarded by m_isInit. OnOpen takes a bool argument that decides whether the next-table button is
 * visible, then tweens MenuT down into view; OnClose tweens it back up. Exit and next-table only
 * post their message keys with no payload and leave the menu open, so any reaction belongs to
 * listeners of MSG_Exit or MSG_NextTable.
 */
namespace ElmeTia.UI
{
    using DG.Tweening;
    using UnityEngine;
    using UnityEngine.UI;
    using XLua;

    public class UIWndGameMenu : SysaRix.EG_Unity.UI.UIWindow
    {
        public Transform MenuT;
        public UnityEngine.UI.Button UIBtn_EmptyCancel;
        public UnityEngine.UI.Button UIBtn_Exit;
        public UnityEngine.UI.Button UIBtn_Settings;
        public UnityEngine.UI.Button UIBtn_NextTable;
        
        public const string MSG_Exit = "UIWndGameMenu.MSG_Exit";
        public const string MSG_NextTable = "UIWndGameMenu.MSG_NextTable";

        /// <summary>
        /// 打开UI界面时执行的逻辑
        /// </summary>
        /// <param name="arg"></param>
        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);
            UIBtn_NextTable.gameObject.SetActive((bool)arg);
            // Opening slides to y 233 and closing slides back to y 429, both over 0.75 s, so the
            // menu moves 196 units while x stays at -500.
            MenuT.DOLocalMove(new Vector3(-500, 233, 0), 0.75f);
        }

        /// <summary>
        /// 关闭UI界面时执行的逻辑
        /// </summary>
        /// <param name="arg"></param>
        protected override void OnClose(object arg = null)
        {
            base.OnClose(arg);
            
            MenuT.DOLocalMove(new Vector3(-500, 429, 0), 0.75f);
        }

        /// <summary>
        /// 初始化操作
        /// </summary>
        protected override void Init()
        {
            if (m_isInit)
                return;

            HasBackBlur = false;

            UIBtn_EmptyCancel.onClick.AddListener(OnCloseUI);
            UIBtn_Exit.onClick.AddListener(OnExit);
            UIBtn_Settings.onClick.AddListener(OnSettings);
            UIBtn_NextTable.onClick.AddListener(OnChangeTable);

            m_isInit = true;
        }

        /// <summary>
        /// 点击界面上关闭按钮时执行的逻辑
        /// </summary>
        private void OnCloseUI()
        {
            Close();
        }
        
        private void OnExit()
        {
            SysaRix.MessageCenter.Instance.PostTypeMessage(MSG_Exit, null);
        }
        
        private void OnSettings()
        {
            // The menu is closed before the settings window is requested, so the two are not shown
            // together.
            Close();
            var module = SysaRix.Singleton<SysaRix.ModuleManager>.Instance.GetModule<Module.SettingModule>();
            module.TryToOpenSettingWnd();
        }
        
        private void OnChangeTable()
        {
            SysaRix.MessageCenter.Instance.PostTypeMessage(MSG_NextTable, null);
        }
    }
}
