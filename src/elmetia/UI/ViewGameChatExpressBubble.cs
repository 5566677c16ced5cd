/*
 * A timed expression bubble. Callers set the sprite and a live time, and FixedUpdate counts that
 * time down and deactivates the object once it reaches zero.
 */
using SysaRix.EG_Unity.UI;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI
{
    public class ViewGameChatExpressBubble : UIViewUnit
    {
        [SerializeField]
        private Image m_imageExpress;
        [SerializeField]
        private Image m_imageFrame;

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
        /// Starting at -1 means an enabled bubble that was never given a live time hides on its
        /// first fixed step.
        /// </summary>
        private float m_remainLiveTime = -1.0f;

        public void SetData(Sprite sprite)
        {
            m_imageExpress.sprite = sprite;
        }

        public void SetLeftOrRight(int leftOrRight)
        {
            // leftOrRight acts as a sign: 1 keeps the frame's x scale positive and -1 mirrors it.
            // The x magnitude, y and z all come from the expression image's scale.
            m_imageFrame.transform.localScale = new Vector3(Mathf.Abs(m_imageExpress.transform.localScale.x) * leftOrRight,
                                                            m_imageExpress.transform.localScale.y, 
                                                            m_imageExpress.transform.localScale.z);

            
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
