/*
 * A timed chat-word bubble. SetData shows the text and widens the bubble to fit it, and
 * FixedUpdate deactivates the object once its live time runs out.
 */
using SysaRix.EG_Unity.UI;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI
{
    public class ViewGameChatWordBubble : UIViewUnit
    {
        [SerializeField]
        private Text m_textStr;
        [SerializeField]
        private Image m_imageBubble;        

        public float RemainLiveTime
        {
            get
            {
                return m_remainLiveTime;
            }
            set
            {
                m_remainLiveTime = value;
            }
        }

        /// <summary>
        /// -1 makes a bubble with no assigned live time hide on its first fixed step.
        /// </summary>
        private float m_remainLiveTime = -1.0f;

        public void SetData(string str)
        {
            m_textStr.text = str;
            // Width is 20 units per character plus half a character of padding, so a 4-character
            // string gives 20 * 4.5 = 90.
            m_imageBubble.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 20.0f * (str.Length + 0.5f));
        }

        private void FixedUpdate()
        {
            m_remainLiveTime -= Time.fixedDeltaTime;
            if (0.0f >= m_remainLiveTime)
            {
                this.gameObject.SetActive(false);
            }
        }
    }
}
