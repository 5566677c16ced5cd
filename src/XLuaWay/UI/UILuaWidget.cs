/*
 * Gives widgets the same Lua bridge as UILuaPage. InitLua stores the Lua table name and script
 * path and can reload the script. The lifecycle hooks then run chunks that call Init, OnOpen and
 * OnClose on that table, formatting arguments through UILuaPage.ToLuaArg.
 */
using SysaRix.EG_Core.Utils;
using SysaRix.EG_Unity.UI;
namespace XLuaWay.UI
{
    public class UILuaWidget : UIWidget, IUILuaPanel
    {
        #region Common Properties
        protected string m_PreFullPath = "";
        protected string m_LuaName = "";
        protected string m_FullPath = "";
        protected int m_selfUILayer = -1;
        #endregion
        public void InitLua(bool isNeedLoad, string preFullPath, string luaName, int layer) 
        {
            // A null or empty prefix yields just the name; otherwise the two are dot-joined for
            // the reload path.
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
            // A layer of zero or below, including the default -1, leaves UILayer unchanged.
            if (0<m_selfUILayer)
            {
                UILayer = m_selfUILayer;
            }
            // The arg is inserted as a Lua literal into a Lua chunk on the table named by luaName.
            // A null arg becomes "Name.OnOpen()".
            XLuaManager.Instance.SafeDoString(string.Format("{0}.OnOpen({1})", m_LuaName, UILuaPage.ToLuaArg(arg)));
        }
        protected override void Init()
        {
            // This guard means the Lua Init runs once, and the flag is set only after the call.
            if (m_isInit)
            {
                return;
            }
            XLuaManager.Instance.SafeDoString(m_LuaName + ".Init()");
            m_isInit = true;
        }

        protected override void OnClose(object arg = null)
        {
            // Lua sees OnClose before the base widget closes, which is the reverse of OnOpen's
            // order.
            XLuaManager.Instance.SafeDoString(string.Format("{0}.OnClose({1})", m_LuaName, UILuaPage.ToLuaArg(arg)));
            base.OnClose(arg);
        }
        #endregion
    }
}
