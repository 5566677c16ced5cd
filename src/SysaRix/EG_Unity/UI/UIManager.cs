using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SysaRix.EG_Debuger;
using UnityEngine;

namespace SysaRix.EG_Unity.UI
{
    /// <summary>
    /// Opens and closes the screens by their resource path. A panel is loaded once, kept under
    /// UIRoot named after its path's last segment, and reused. One page is shown at a time.
    /// Close calls take the path or the panel's name.
    /// </summary>
    public class UIManager : Singleton<UIManager>
    {
        private readonly Dictionary<string, UIPanel> m_panels = new Dictionary<string, UIPanel>();
        private readonly HashSet<string> m_dycPanels = new HashSet<string>();

        public UIPage OpenPage(string path, object arg = null)
        {
            CustomOpenPagePropose(path, arg);
            UIPage page = Load<UIPage>(path);
            if (null == page) return null;
            page.Open(arg, true);
            return page;
        }

        public void ClosePage(string path, object arg = null)
        {
            UIPanel panel = Find(path);
            if (null == panel) return;
            panel.Close(arg);
        }

        /// <summary>
        /// When a page is about to open (again), closes the page shown now with its windows and
        /// widgets; the dynamic ones (opened with isDyc, such as the wait message) stay.
        /// </summary>
        public void CustomOpenPagePropose(string name, object arg)
        {
            string newName = UIRoot.GetNameUseForFind(name);
            foreach (UIPanel panel in m_panels.Values.ToList())
            {
                if (null != panel && panel.IsOpen && panel.name != newName && !m_dycPanels.Contains(panel.name)) panel.Close(arg);
            }
        }

        public UIWindow OpenWindow(string path, object arg = null)
        {
            UIWindow wnd = Load<UIWindow>(path);
            if (null == wnd) return null;
            wnd.Open(arg, true);
            return wnd;
        }

        public void CloseWindow(string pathOrName)
        {
            UIPanel panel = Find(pathOrName);
            if (null != panel) panel.Close();
        }

        public UIWidget OpenWidget(string path, object arg = null, bool isSort = true, bool isDyc = false)
        {
            UIWidget widget = Load<UIWidget>(path, isDyc);
            if (null == widget) return null;
            if (isDyc) m_dycPanels.Add(widget.name);
            widget.Open(arg, isSort);
            return widget;
        }

        public void CloseWidget(string path, object arg = null, bool isImmediate = false)
        {
            UIPanel panel = Find(path);
            if (null != panel) panel.Close(arg, isImmediate);
        }

        /// <summary>The panel loaded from this path (or named so), open or closed; null if it was never loaded.</summary>
        public UIPanel GetUI(string path)
        {
            return Find(path);
        }

        public T GetUI<T>(string path) where T : UIPanel
        {
            return GetUI(path) as T;
        }

        /// <summary>Windows closing the others as they open: not shown yet, so a window opened meanwhile leaves them.</summary>
        private readonly List<UIWindow> m_opening = new List<UIWindow>();

        /// <summary>Closes the windows open now; one that their OnClose opens stays.</summary>
        internal void CloseOtherWindows(UIWindow keep)
        {
            m_opening.Add(keep);
            try
            {
                foreach (UIPanel panel in m_panels.Values.Where(p => p is UIWindow && null != p && p.IsOpen && !m_opening.Contains(p as UIWindow)).ToList()) panel.Close();
            }
            finally
            {
                m_opening.Remove(keep);
            }
        }

        public void ShutDown()
        {
            foreach (UIPanel panel in m_panels.Values.ToList())
            {
                if (null == panel) continue;
                panel.Close();
                Object.Destroy(panel.gameObject);
            }
            m_panels.Clear();
            m_dycPanels.Clear();
        }

        private UIPanel Find(string pathOrName)
        {
            if (string.IsNullOrEmpty(pathOrName)) return null;
            UIPanel panel;
            if (m_panels.TryGetValue(pathOrName, out panel) && null != panel) return panel;
            string name = UIRoot.GetNameUseForFind(pathOrName);
            foreach (UIPanel p in m_panels.Values)
            {
                if (null != p && p.name == name) return p;
            }
            return null;
        }

        /// <summary>Loads the panel for a path once, under UIRoot, and keeps it.</summary>
        internal T Load<T>(string path, bool isDyc = false) where T : UIPanel
        {
            UIPanel panel = Find(path);
            if (null == panel)
            {
                GameObject go = UIRoot.LoadUIGO(path, UIRoot.RootT);
                panel = null == go ? null : go.GetComponent<UIPanel>();
                if (null == panel)
                {
                    DebugHelper.LogError("UIManager: no panel at {0}", path);
                    if (null != go) Object.Destroy(go);
                    return null;
                }
                go.name = UIRoot.GetNameUseForFind(path);
                UIRoot.SetCanvasFit(go.GetComponent<RectTransform>());
                m_panels[path] = panel;
            }
            T typed = panel as T;
            if (null == typed)
            {
                DebugHelper.LogError("UIManager: {0} is a {1}, not a {2}", path, panel.GetType().Name, typeof(T).Name);
            }
            return typed;
        }
    }

    /// <summary>The coroutine form of loading a panel, for the Lua screens.</summary>
    public class UIManagerCoroExtension
    {
        private static UIManagerCoroExtension m_instance;

        public static UIManagerCoroExtension Instance
        {
            get
            {
                if (null == m_instance) m_instance = new UIManagerCoroExtension();
                return m_instance;
            }
        }

        public IEnumerator LoadCoro<T>(string uiName, System.Action<GameObject> callback, bool isDyc) where T : UIPanel
        {
            T panel = Singleton<UIManager>.Instance.Load<T>(uiName, isDyc);
            if (null != panel)
            {
                panel.gameObject.SetActive(false);
            }
            yield return null;
            callback?.Invoke(null != panel ? panel.gameObject : null);
        }
    }

    /// <summary>
    /// The UI root: the canvas the panels hang under, ordered by UILayer, its camera, and the two
    /// layers for views placed by code (under all panels, and over all of them).
    /// </summary>
    public static class UIRoot
    {
        private static Transform m_rootT;
        private static Camera m_uiCam;
        private static Transform m_dycLowT;
        private static Transform m_dycTopT;

        public static Transform RootT
        {
            get
            {
                if (null == m_rootT) Create();
                return m_rootT;
            }
        }

        public static Camera UICam
        {
            get
            {
                if (null == m_rootT) Create();
                return m_uiCam;
            }
        }

        private static void Create()
        {
            GameObject root = new GameObject("UIRoot");
            root.AddComponent<Canvas>();
            Object.DontDestroyOnLoad(root);
            m_rootT = root.transform;
            GameObject cam = new GameObject("UICamera");
            cam.transform.SetParent(m_rootT, false);
            m_uiCam = cam.AddComponent<Camera>();
            m_dycLowT = new GameObject("DycLowLayer").transform;
            m_dycLowT.SetParent(m_rootT, false);
            m_dycTopT = new GameObject("DycTopLayer").transform;
            m_dycTopT.SetParent(m_rootT, false);
        }

        public static void AddChildDycLowLayer(Transform t)
        {
            t.SetParent(RootT == null ? null : m_dycLowT, false);
        }

        public static void AddChildDycTopLayer(Transform t)
        {
            t.SetParent(RootT == null ? null : m_dycTopT, false);
            t.SetAsLastSibling();
        }

        public static T Find<T>(string name) where T : UIPanel
        {
            Transform t = RootT.Find(name);
            return null == t ? null : t.GetComponent<T>();
        }

        /// <summary>A panel's name under the root: the last segment of its path.</summary>
        public static string GetNameUseForFind(string path)
        {
            if (string.IsNullOrEmpty(path)) return path;
            int i = path.LastIndexOf('/');
            return i < 0 ? path : path.Substring(i + 1);
        }

        public static void SetCanvasFit(RectTransform rt)
        {
            if (null == rt) return;
            rt.anchorMin = Vector2.zero;
            rt.anchorMax = Vector2.one;
            rt.anchoredPosition3D = Vector3.zero;
            rt.localScale = Vector3.one;
        }

        public static GameObject LoadUIGO(string path, Transform parent)
        {
            GameObject prefab = ResourceManager.LoadPrefab(path, false);
            if (null == prefab) return null;
            GameObject go = Object.Instantiate(prefab);
            go.transform.SetParent(parent, false);
            return go;
        }

        /// <summary>Orders the root's children: the low layer, panels by UILayer (ties keep their order), the top layer.</summary>
        internal static void SortByLayer()
        {
            if (null == m_rootT) return;
            List<Transform> children = new List<Transform>();
            for (int i = 0; i < m_rootT.childCount; i++) children.Add(m_rootT.GetChild(i));
            List<Transform> sorted = children.OrderBy(Rank).ToList();
            for (int i = 0; i < sorted.Count; i++) sorted[i].SetSiblingIndex(i);
        }

        private static int Rank(Transform t)
        {
            if (t == m_dycLowT || t == m_uiCam.transform) return int.MinValue;
            if (t == m_dycTopT) return int.MaxValue;
            UIPanel p = t.GetComponent<UIPanel>();
            return null == p ? 0 : p.UILayer;
        }
    }
}
