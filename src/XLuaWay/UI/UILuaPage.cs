using SysaRix.EG_Core.Utils;
using SysaRix.EG_Unity.UI;
namespace XLuaWay.UI
{
    public class UILuaPage : UIPage, IUILuaPanel
    {
        #region Common Properties
        protected string m_PreFullPath = "";
        protected string m_LuaName = "";
        protected string m_FullPath = "";
        protected int m_selfUILayer = -1;
        #endregion
        public void InitLua(bool isNeedLoad, string preFullPath, string luaName, int layer) 
        {
            // With preFullPath "UI.Bag" and luaName "BagPage" this gives "UI.Bag.BagPage"; an
            // empty or null prefix leaves just the name.
            m_FullPath = string.IsNullOrEmpty(preFullPath) ? luaName : preFullPath + "." + luaName;
            m_PreFullPath = preFullPath; m_LuaName = luaName;
            if (isNeedLoad)
            {
                XLuaManager.Instance.ReloadScript(m_FullPath);
            }
            m_selfUILayer = layer;
        }
        #region Common LifeCycle
        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);
            // Only a positive layer overrides UILayer; the default -1 keeps the base layer.
            if (0<m_selfUILayer)
            {
                UILayer = m_selfUILayer;
            }
            // Calls the global table named by luaName, not the full path. A null arg formats as
            // empty text, so Lua receives no argument.
            XLuaManager.Instance.SafeDoString(string.Format("{0}.OnOpen({1})", m_LuaName, arg));
        }
        protected override void Init()
        {
            if (m_isInit)
            {
                return;
            }
            XLuaManager.Instance.SafeDoString(m_LuaName + ".Init()");
            m_isInit = true;
        }

        protected override void OnClose(object arg = null)
        {
            XLuaManager.Instance.SafeDoString(string.Format("{0}.OnClose({1})", m_LuaName, arg));
            base.OnClose(arg);
        }
        #endregion
    }
}
