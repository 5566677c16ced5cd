/*
 * Opens Lua-backed pages, windows and widgets by name through coroutines. Each Extend method
 * starts a coroutine on the shared instance and returns true at once, before the outcome is known.
 * The coroutines delegate to OpenCoro, which reuses a panel already present or loads it, binds its
 * Lua script and opens it. Afterwards each wrapper looks the object up again by its concrete UI
 * type, fits it to the canvas and hands its GameObject to the caller's callback.
 */
using System.Collections;
using SysaRix;
using SysaRix.EG_Debuger;
using SysaRix.EG_Unity.UI;
using UnityEngine;

namespace XLuaWay.UI
{
    public class UIManagerLuaExtension : MonoBehaviour
    {
        static private UIManagerLuaExtension m_Instance = null;
        /// <summary>
        /// Lazily created singleton. The first access adds this component to the UI root's
        /// GameObject, so UIRoot.RootT must already exist by then.
        /// </summary>
        static public UIManagerLuaExtension Instance
        {
            get
            {
                if (null == m_Instance)
                {
                    m_Instance = UIRoot.RootT.gameObject.AddComponent<UIManagerLuaExtension>();
                }
                return m_Instance;
            }
        }

        public bool OpenPageCoroExtend(string name, bool isNeedLoad, string preLuaFullPath,string luaName,int uiLayer, System.Action<GameObject> callback, object arg = null)
        {
            // The coroutine runs on the shared instance. The returned true only means it was
            // started, not that the page opened.
            m_Instance.StartCoroutine((OpenPageCoro(name, isNeedLoad, preLuaFullPath, luaName, uiLayer, callback, arg)));
            return true;
        }

        /// <summary>
        /// Unlike the window and widget paths, the page path first notifies UIManager through
        /// CustomOpenPagePropose before anything is loaded.
        /// </summary>
        public IEnumerator OpenPageCoro(string name, bool isNeedLoad, string preLuaFullPath, string luaName,
                            int uiLayer, System.Action<GameObject> callback, object arg = null)
        {
            //触发lua页面打开
            Singleton<UIManager>.Instance.CustomOpenPagePropose(name, arg);

            // OpenCoro gets a null callback here. The caller's callback is driven below, after the
            // page is found again as a UIPage.
            yield return OpenCoro<UILuaPage>(name, isNeedLoad, preLuaFullPath, luaName, uiLayer, null, arg);

            var pageT = UIRoot.Find<UIPage>(UIRoot.GetNameUseForFind(name));
            // If this lookup finds nothing, the caller's callback is never invoked, and no error
            // is logged here.
            if (null != pageT)
            {
                UIRoot.SetCanvasFit(pageT.GetComponent<RectTransform>());
                callback?.Invoke(pageT.gameObject);
            }
        }

        public bool OpenWindowCoroExtend(string name, bool isNeedLoad, string preLuaFullPath,string luaName,int uiLayer, System.Action<GameObject> callback, object arg = null)
        {
            m_Instance.StartCoroutine((OpenWindowCoro(name, isNeedLoad, preLuaFullPath, luaName, uiLayer, callback, arg)));
            return true;
        }

        public IEnumerator OpenWindowCoro(string name, bool isNeedLoad, string preLuaFullPath,
                            string luaName, int uiLayer, System.Action<GameObject> callback, object arg = null)
        {

            yield return OpenCoro<UILuaWindow>(name, isNeedLoad, preLuaFullPath, luaName, uiLayer, null, arg);

            var windowT = UIRoot.Find<UIWindow>(UIRoot.GetNameUseForFind(name));
            if (null != windowT)
            {
                UIRoot.SetCanvasFit(windowT.GetComponent<RectTransform>());
                callback?.Invoke(windowT.gameObject);
            }
        }

        public bool OpenWidgetCoroExtend(string name, bool isNeedLoad, string preLuaFullPath,string luaName,int uiLayer, System.Action<GameObject> callback, object arg = null,
                            bool isSort = true, bool isDyc = false)
        {
            m_Instance.StartCoroutine((OpenWidgetCoro(name, isNeedLoad, preLuaFullPath, luaName, uiLayer, callback, arg, isSort, isDyc)));
            return true;
        }

        public IEnumerator OpenWidgetCoro(string name, bool isNeedLoad, string preLuaFullPath, string luaName, int uiLayer, System.Action<GameObject> callback, object arg = null,
                            bool isSort = true, bool isDyc = false)
        {
            yield return OpenCoro<UILuaWidget>(name, isNeedLoad, preLuaFullPath, luaName, uiLayer, null, arg, isSort, isDyc);

            var widgetT = UIRoot.Find<UIWidget>(UIRoot.GetNameUseForFind(name));
            if (null != widgetT)
            {
                // Canvas fitting is skipped for unsorted widgets, but the callback still fires.
                if (isSort)
                {
                    UIRoot.SetCanvasFit(widgetT.GetComponent<RectTransform>());
                }
                callback?.Invoke(widgetT.gameObject);
            }
        }


        public IEnumerator OpenCoro<T>(string uiName, bool isNeedLoad, string preLuaFullPath, string luaName, int uiLayer, 
                                        System.Action<GameObject> callback, object arg = null, 
                                        bool isSort = true, bool isDyc = false) where T : UIPanel, IUILuaPanel
        {
            // An instance already present under the name from GetNameUseForFind is reused. Loading
            // happens only when none is found.
            var panelT = UIRoot.Find<T>(UIRoot.GetNameUseForFind(uiName));
            if (null == panelT)
            {
                yield return UIManagerCoroExtension.Instance.LoadCoro<T>(uiName, null, isDyc);
                // The lookup is repeated after loading. If the load produced nothing, panelT stays
                // null and the error branch runs.
                panelT = UIRoot.Find<T>(UIRoot.GetNameUseForFind(uiName));
            }
            
            if(null != panelT)
            {
                // InitLua runs on every open, including reopening an existing panel. The script
                // name, layer and optional reload are therefore applied again before Open.
                panelT.InitLua(isNeedLoad, preLuaFullPath, luaName, uiLayer);
                panelT.Open(arg, isSort);
            }
            else
            {
                DebugHelper.LogError("UI Open 失败: {0}", uiName);
            }

            // The callback receives null when the panel could not be found or loaded, so any
            // callback passed here must handle null.
            callback?.Invoke(null != panelT ? panelT.gameObject : null);
        }
    }
}
