/*
 * Connects a UI window's lifecycle to a Lua script by running Lua snippets through XLuaManager.
 * InitLua must be called before the window opens. It records the script name and layer that Init,
 * OnOpen and OnClose then use to call the script's own Init, OnOpen and OnClose functions.
 * PlayOpenAnim adds a scale pop-in tween.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;
using DG.Tweening;
using ElmeTia.ConfigData;
using UnityEngine;

namespace XLuaWay.UI
{
    /// <summary>
    /// UI Lua window支持
    /// </summary>
    public class UILuaWindow : UIWindow, IUILuaPanel
    {
        /// <summary>
        /// UI窗口树根节点
        /// </summary>
        public Transform UIWndT;

        /// <summary>
        /// UI脚本所在路径名
        /// </summary>
        protected string m_PreFullPath = "";
        /// <summary>
        /// UI脚本名称
        /// </summary>
        protected string m_LuaName = "";
        /// <summary>
        /// lua全名，含目录名
        /// </summary>
        protected string m_FullPath = "";

        /// <summary>
        /// Layer applied on open. Any value not above zero, including the -1 default, keeps the
        /// window's existing UILayer.
        /// </summary>
        protected int m_selfUILayer = -1;

        public void InitLua(bool isNeedLoad, string preFullPath, string luaName, int layer)
        {
            // For example, prefix "UI.Bag" with name "BagWnd" gives "UI.Bag.BagWnd", while a null
            // or empty prefix gives just "BagWnd".
            m_FullPath = string.IsNullOrEmpty(preFullPath) ? luaName : preFullPath + "." + luaName;
            m_PreFullPath = preFullPath;
            m_LuaName = luaName;

            if (isNeedLoad)
            {
                XLuaManager.Instance.ReloadScript(m_FullPath);
            }

            m_selfUILayer = layer;
        }

        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);

            if(0 < m_selfUILayer)
            {
                UILayer = m_selfUILayer;
            }

            //调用LUA的OnOpen
            XLuaManager.Instance.SafeDoString(string.Format("{0}.OnOpen({1})", m_LuaName, UILuaPage.ToLuaArg(arg)));
        }

        protected override void Init()
        {
            // This guard makes the script's Init run at most once per instance, because the flag
            // is set only after the Lua call below.
            if (m_isInit)
            {
                return;
            }

            //调用Lua的Init()
            XLuaManager.Instance.SafeDoString(m_LuaName + ".Init()");
            m_isInit = true;
        }

        protected override void OnClose(object arg = null)
        {
            //调用LUA的OnClose
            XLuaManager.Instance.SafeDoString(string.Format("{0}.OnClose({1})", m_LuaName, UILuaPage.ToLuaArg(arg)));
            // The script's OnClose runs before the base class's close handling.
            base.OnClose(arg);
        }

        /// <summary>
        /// 播放打开动画
        /// </summary>
        public void PlayOpenAnim()
        {
            var seqList = DOTween.Sequence();
            // The window starts at UIConfig.VOpenInitScale, grows to VOpenScaleA over 0.15 s, then
            // settles to unit scale over 0.07 s, about 0.22 s in total.
            UIWndT.localScale = UIConfig.VOpenInitScale;
            seqList.Append(UIWndT.DOScale(UIConfig.VOpenScaleA, 0.15f))
                   .Append(UIWndT.DOScale(Vector3.one, 0.07f));
        }
    }
}
