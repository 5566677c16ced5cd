// Stand-in for the Unity engine: UnityEngine.Events, UnityEngine.UI, UnityEngine.EventSystems
// and TMPro. The components hold their values and fire their events; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public abstract class UnityEventBase
    {
        public abstract void RemoveAllListeners();
        public abstract int GetListenerCount();
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        private readonly List<UnityAction> m_calls = new List<UnityAction>();
        public void AddListener(UnityAction a) { m_calls.Add(a); }
        public void RemoveListener(UnityAction a) { m_calls.Remove(a); }
        public override void RemoveAllListeners() { m_calls.Clear(); }
        public override int GetListenerCount() { return m_calls.Count; }
        public void Invoke() { foreach (UnityAction a in m_calls.ToArray()) a(); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        private readonly List<UnityAction<T0>> m_calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> a) { m_calls.Add(a); }
        public void RemoveListener(UnityAction<T0> a) { m_calls.Remove(a); }
        public override void RemoveAllListeners() { m_calls.Clear(); }
        public override int GetListenerCount() { return m_calls.Count; }
        public void Invoke(T0 v) { foreach (UnityAction<T0> a in m_calls.ToArray()) a(v); }
    }
}

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
        protected virtual void OnDisable() { }
        protected virtual void Start() { }
        public virtual bool IsActive() { return isActiveAndEnabled; }
    }

    public class BaseEventData { }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem es) { }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }
        public int pointerId { get; set; }
        public GameObject pointerPress { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }

    public class EventSystem : UIBehaviour
    {
        private static EventSystem s_current;
        /// <summary>Set by the host: whether the pointer is over a UI object.</summary>
        public static bool PointerOverUI { get; set; }
        public static EventSystem current
        {
            get
            {
                // Getting current when none is set creates and keeps a new EventSystem object
                // here, whereas Unity returns null.
                if (s_current == null) s_current = new GameObject("EventSystem").AddComponent<EventSystem>();
                return s_current;
            }
            set { s_current = value; }
        }
        /// <summary>
        /// Both overloads return the host-set PointerOverUI flag whatever the pointer or id,
        /// whereas Unity tests the pointer against the UI under it.
        /// </summary>
        public bool IsPointerOverGameObject() { return PointerOverUI; }
        public bool IsPointerOverGameObject(int pointerId) { return PointerOverUI; }
        /// <summary>
        /// Leaves results untouched, whereas Unity fills it with the raycast hits at the pointer.
        /// </summary>
        public void RaycastAll(PointerEventData data, List<RaycastResult> results) { }
        public GameObject currentSelectedGameObject { get; set; }
    }

    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData e); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData e); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData e); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData e); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData e); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData e); }
}

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        [SerializeField] internal bool m_interactable = true;
        public bool interactable { get { return m_interactable; } set { m_interactable = value; } }
        public Graphic targetGraphic { get; set; }
        public Image image { get { return GetComponent<Image>(); } }
    }

    public class Button : Selectable
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        [SerializeField] private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }
    }

    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] internal Color m_color = Color.white;
        public virtual Color color { get { return m_color; } set { m_color = value; } }
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
        public bool raycastTarget { get; set; } = true;
        public Material material { get; set; }
        /// <summary>
        /// Both methods do nothing here. In Unity, SetNativeSize resizes the rect to its content
        /// and SetAllDirty marks the graphic for rebuild.
        /// </summary>
        public void SetNativeSize() { }
        public void SetAllDirty() { }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }
        [SerializeField] internal Sprite m_Sprite;
        [SerializeField] internal float m_FillAmount = 1f;
        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        /// <summary>
        /// Reading or writing overrideSprite uses the same field as sprite, so setting it replaces
        /// sprite. In Unity it is kept apart and sprite survives.
        /// </summary>
        public Sprite overrideSprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
        public Type type { get; set; }
        public FillMethod fillMethod { get; set; }
    }

    public class RawImage : MaskableGraphic { public Texture texture { get; set; } }

    public class Text : MaskableGraphic
    {
        [SerializeField] internal string m_Text = "";
        public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
        public int fontSize { get; set; } = 14;
        public Font font { get; set; }
    }

    public class Font : Object { }

    public class InputField : Selectable
    {
        public enum ContentType { Standard, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin }
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        [SerializeField] internal string m_Text = "";
        [SerializeField] private OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        [SerializeField] private SubmitEvent m_OnEndEdit = new SubmitEvent();
        public string text
        {
            get { return m_Text; }
            set
            {
                string v = value ?? "";
                if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
                if (v == m_Text) return;
                m_Text = v;
                m_OnValueChanged.Invoke(v);
            }
        }
        public OnChangeEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        public SubmitEvent onEndEdit { get { return m_OnEndEdit; } set { m_OnEndEdit = value; } }
        public int characterLimit { get; set; }
        public ContentType contentType { get; set; }
        public Text placeholder { get; set; }
        public Text textComponent { get; set; }
    }

    public class Toggle : Selectable
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        [SerializeField] internal bool m_IsOn;
        public ToggleEvent onValueChanged = new ToggleEvent();
        [SerializeField] internal ToggleGroup m_Group;
        public ToggleGroup group { get { return m_Group; } set { m_Group = value; } }
        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn == value) return;
                m_IsOn = value;
                // Turning one toggle of a group on turns the others off.
                if (value && m_Group != null) m_Group.NotifyToggleOn(this);
                onValueChanged.Invoke(value);
            }
        }
        protected override void OnEnable() { if (m_Group != null && !m_Group.m_Toggles.Contains(this)) m_Group.m_Toggles.Add(this); }
        protected override void OnDisable() { m_Group?.m_Toggles.Remove(this); }
    }

    public class ToggleGroup : UIBehaviour
    {
        /// <summary>The group's enabled toggles (each registers itself).</summary>
        internal readonly List<Toggle> m_Toggles = new List<Toggle>();
        /// <summary>
        /// Stored but never read, so the last toggle on in a group can still be turned off. Unity
        /// keeps one toggle on when switching off is not allowed.
        /// </summary>
        public bool allowSwitchOff { get; set; }
        public void NotifyToggleOn(Toggle toggle)
        {
            foreach (Toggle t in m_Toggles.ToArray()) if (t != toggle) t.isOn = false;
        }
    }

    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        [SerializeField] internal float m_Value;
        [SerializeField] internal float m_MinValue;
        [SerializeField] internal float m_MaxValue = 1f;
        [SerializeField] private SliderEvent m_OnValueChanged = new SliderEvent();
        public SliderEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        public bool wholeNumbers { get; set; }
        public float minValue { get { return m_MinValue; } set { m_MinValue = value; this.value = m_Value; } }
        public float maxValue { get { return m_MaxValue; } set { m_MaxValue = value; this.value = m_Value; } }
        public float value
        {
            get { return m_Value; }
            set
            {
                float v = Mathf.Clamp(value, m_MinValue, m_MaxValue);
                if (wholeNumbers) v = (float)Math.Round(v);
                if (v == m_Value) return;
                m_Value = v;
                m_OnValueChanged.Invoke(v);
            }
        }
        public float normalizedValue { get { return m_MaxValue == m_MinValue ? 0 : (m_Value - m_MinValue) / (m_MaxValue - m_MinValue); } set { this.value = m_MinValue + value * (m_MaxValue - m_MinValue); } }
    }

    public class Scrollbar : Selectable { public float value { get; set; } }

    public class ScrollRect : UIBehaviour
    {
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }
        [SerializeField] private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
        public RectTransform content;
        public RectTransform viewport;
        public bool horizontal { get; set; }
        public bool vertical { get; set; } = true;
        public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        private Vector2 m_pos = new Vector2(0, 1);
        public Vector2 normalizedPosition { get { return m_pos; } set { m_pos = value; m_OnValueChanged.Invoke(value); } }
        public float verticalNormalizedPosition { get { return m_pos.y; } set { normalizedPosition = new Vector2(m_pos.x, value); } }
        public float horizontalNormalizedPosition { get { return m_pos.x; } set { normalizedPosition = new Vector2(value, m_pos.y); } }
        public void StopMovement() { }
    }

    public class LayoutGroup : UIBehaviour { }
    public class HorizontalLayoutGroup : LayoutGroup { }
    public class VerticalLayoutGroup : LayoutGroup { }
    public class GridLayoutGroup : LayoutGroup { public Vector2 cellSize { get; set; } public Vector2 spacing { get; set; } }
    public class ContentSizeFitter : UIBehaviour { }
    public class Mask : UIBehaviour { }
    public class CanvasScaler : UIBehaviour { public Vector2 referenceResolution { get; set; } = new Vector2(1280, 720); public float matchWidthOrHeight { get; set; } }
    public class GraphicRaycaster : UIBehaviour { }
    /// <summary>
    /// Does nothing, whereas Unity lays out the rect's children at once.
    /// </summary>
    public static class LayoutRebuilder { public static void ForceRebuildLayoutImmediate(RectTransform t) { } }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.UI.MaskableGraphic
    {
        [UnityEngine.SerializeField] internal string m_text = "";
        public virtual string text { get { return m_text; } set { m_text = value ?? ""; } }
    }

    public class TextMeshProUGUI : TMP_Text { }
    public class TextMeshPro : TMP_Text { }
}
