using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace SysaRix.EG_Unity.UI
{
    /// <summary>
    /// Layers that screens name instead of a number; higher draws over lower.
    /// </summary>
    public enum ManagedUIPageLayer
    {
        LayerPage = 1000,
        LayerWindow = 3000,
        LayerInfoTips = 4000,
        LayerCommonTips = 5000,
        LayerTop = 7000,
    }

    /// <summary>
    /// Base of every screen. OnAwake runs once; Init runs before each OnOpen and the subclass
    /// guards it with m_isInit, so it does its work once. Open shows the panel and sorts it by
    /// its UILayer; Close calls OnClose and hides it.
    /// </summary>
    public abstract class UIPanel : MonoBehaviour
    {
        protected bool m_isInit = false;
        protected int m_uiLayer = 0;

        public int UILayer
        {
            get { return m_uiLayer; }
            set
            {
                m_uiLayer = value;
                UIRoot.SortByLayer();
            }
        }

        /// <summary>True while the panel is shown.</summary>
        public bool IsOpen { get { return gameObject.activeSelf; } }

        private void Awake()
        {
            OnAwake();
        }

        protected virtual void OnAwake() { }
        protected virtual void Init() { }
        protected virtual void OnOpen(object arg = null) { }
        protected virtual void OnClose(object arg = null) { }
        protected virtual void OnEnable() { }
        protected virtual void OnDisable() { }

        public void Open(object arg, bool isSort)
        {
            gameObject.SetActive(true);
            Init();
            if (isSort)
            {
                transform.SetAsLastSibling();
            }
            OnOpen(arg);
            if (isSort)
            {
                UIRoot.SortByLayer();
            }
        }

        /// <summary>
        /// Hides the panel after OnClose. The flag asks to
        /// close at once; there is no close animation, so it changes nothing here.
        /// </summary>
        public void Close(object arg = null, bool isImmediate = false)
        {
            // A panel already closed, or closing now (its OnClose opened something that closes
            // it again), is left alone.
            if (!gameObject.activeSelf || m_isClosing)
            {
                return;
            }
            m_isClosing = true;
            try
            {
                OnClose(arg);
                gameObject.SetActive(false);
            }
            finally
            {
                m_isClosing = false;
            }
        }

        private bool m_isClosing;
    }

    /// <summary>A full screen; one is shown at a time. Its back button calls OnBtnGoBack.</summary>
    public class UIPage : UIPanel
    {
        public Button BtnGoBack;

        protected override void OnAwake()
        {
            base.OnAwake();
            if (null != BtnGoBack)
            {
                BtnGoBack.onClick.AddListener(OnBtnGoBack);
            }
        }

        protected virtual void OnBtnGoBack() { }
    }

    /// <summary>A dialog over the page. Unless IsCloseOtherWnd is cleared before base.OnOpen, it closes the other windows.</summary>
    public class UIWindow : UIPanel
    {
        protected bool IsCloseOtherWnd = true;
        protected bool HasBackBlur = false;

        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);
            if (IsCloseOtherWnd)
            {
                Singleton<UIManager>.Instance.CloseOtherWindows(this);
                // A window that a closing one opened (from its OnClose) stays, under this one.
                transform.SetAsLastSibling();
            }
        }
    }

    /// <summary>A part laid over the page (bars, pop-ups, waits); several can be open.</summary>
    public class UIWidget : UIPanel
    {
    }

    /// <summary>Pointer down and up events on any object, for buttons held down.</summary>
    public class UIEventTrigger : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public Action<PointerEventData> OnDownEvent;
        public Action<PointerEventData> OnUpEvent;

        public static UIEventTrigger Get(GameObject go)
        {
            UIEventTrigger trigger = go.GetComponent<UIEventTrigger>();
            if (null == trigger)
            {
                trigger = go.AddComponent<UIEventTrigger>();
            }
            return trigger;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            OnDownEvent?.Invoke(eventData);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            OnUpEvent?.Invoke(eventData);
        }
    }

    public static class UIUtils
    {
        public static void SetChildText(UIBehaviour ui, string text)
        {
            if (null == ui) return;
            Text t = ui as Text ?? ui.GetComponentInChildren<Text>(true);
            if (null != t) t.text = text;
        }

        public static void SetActive(UIBehaviour ui, bool active)
        {
            if (null == ui) return;
            ui.gameObject.SetActive(active);
        }
    }
}
