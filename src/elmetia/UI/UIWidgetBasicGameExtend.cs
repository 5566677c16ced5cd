/*
 * Shows the current server name and table number on a room board, and sends spend-button presses
 * to the store module, asking it to open the store in its normal state. Init wires the button
 * once, guarded by m_isInit. OnOpen expects a UIParam as its argument and formats the board from
 * it.
 */
namespace ElmeTia.UI
{
    using UnityEngine;
    using UnityEngine.UI;
    using XLua;

    public class UIWidgetBasicGameExtend : SysaRix.EG_Unity.UI.UIWidget
    {
        public UnityEngine.UI.Button UIBtnSpend;
        public UnityEngine.UI.Text UITextRoomBoard;
        public class UIParam
        {
            public string ServerName ;
            public int TableNo ;
        }

        protected override void Init()
        {
            if (m_isInit)
                return;

            UIBtnSpend.onClick.AddListener(OnBtnSpend);

            m_isInit = true;
        }
        
        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);

            UILayer = 1001;

            var param = arg as UIParam;
            SetRoomBoard(param.ServerName, param.TableNo);
        }
        
        private void SetRoomBoard(string serverName, int tableNo)
        {
            // Example: ServerName "Alpha" and TableNo 3 give "Alpha 第3桌".
            UITextRoomBoard.text = string.Format("{0} 第{1}桌", serverName, tableNo);
        }
        
        private void OnBtnSpend()
        {
            SysaRix.Singleton<SysaRix.ModuleManager>.Instance.GetModule<Module.StoreModule>().AskOpenUI(UIWndStore.EUIStateType.Normal);
        }
    }
}
