/*
 * Connects a UI page's lifecycle to a Lua table. InitLua records the table name and script path,
 * optionally reloading the script, and must run before the hooks that read those fields. OnOpen,
 * Init and OnClose each run a chunk that calls the same-named Lua function, and ToLuaArg, also
 * used by UILuaWidget, renders the argument as a Lua literal.
 */
using System;
using System.Globalization;
using System.Text;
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
            // A prefix "ui.main" and name "Bag" give "ui.main.Bag"; a null or empty prefix leaves
            // just the name. Only this full path is reloaded, while the Lua calls use m_LuaName.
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
            // Only a positive layer overrides UILayer, so the default -1 keeps the existing layer.
            if (0<m_selfUILayer)
            {
                UILayer = m_selfUILayer;
            }
            XLuaManager.Instance.SafeDoString(string.Format("{0}.OnOpen({1})", m_LuaName, ToLuaArg(arg)));
        }
        internal static string ToLuaArg(object arg)
        {
            if (arg == null) return "";
            // Booleans become Lua keywords, because bool.ToString would give "True".
            if (arg is bool) return (bool)arg ? "true" : "false";
            if (arg is sbyte || arg is byte || arg is short || arg is ushort || arg is int || arg is uint
                || arg is long || arg is ulong || arg is float || arg is double || arg is decimal)
            {
                // Invariant culture keeps a dot separator, so 1.5 stays "1.5" under any locale.
                return Convert.ToString(arg, CultureInfo.InvariantCulture);
            }
            var sb = new StringBuilder("\"");
            foreach (char c in arg.ToString())
            {
                // Backslash and quote are escaped, and control characters and DEL become a
                // backslash with three decimal digits, so a tab (9) becomes \009, a decimal escape
                // that Lua reads back.
                if (c == '\\' || c == '"') sb.Append('\\').Append(c);
                else if (c < ' ' || c == (char)127) sb.Append('\\').Append(((int)c).ToString("D3", CultureInfo.InvariantCulture));
                else sb.Append(c);
            }
            return sb.Append('"').ToString();
        }
        protected override void Init()
        {
            if (m_isInit)
            {
                return;
            }
            // m_isInit is set only after this call, so the Lua Init runs once per instance.
            XLuaManager.Instance.SafeDoString(m_LuaName + ".Init()");
            m_isInit = true;
        }

        protected override void OnClose(object arg = null)
        {
            // The Lua OnClose runs before base.OnClose does its own closing.
            XLuaManager.Instance.SafeDoString(string.Format("{0}.OnClose({1})", m_LuaName, ToLuaArg(arg)));
            base.OnClose(arg);
        }
        #endregion
    }
}
