/*
 * A button that raises OnBtnClickEvent only while it is marked usable; SetCanUse stores that state
 * and shows exactly one of two images for it. The state starts false, so clicks do nothing until
 * SetCanUse(true) is called.
 */
using UnityEngine;
using UnityEngine.UI;
using SysaRix;
using SysaRix.EG_Unity.UI;

namespace ElmeTia.UI
{
    public class ViewImageStateBtn : UIViewUnit
    {
        public Button BtnBasic;
        public Image ImageCanUse;
        public Image ImageNoUse;

        public bool IsCanUse { get { return m_isCanUse; } }

        public EGMessageEvent OnBtnClickEvent = new EGMessageEvent();
        
        private bool m_isCanUse = false;

        private void Awake()
        {
            BtnBasic.onClick.AddListener(OnBtnBasic);
        }
        
        public void SetCanUse(bool isB)
        {
            m_isCanUse = isB;
            
            ImageCanUse.gameObject.SetActive(isB);
            ImageNoUse.gameObject.SetActive(!isB);
        }

        private void OnBtnBasic()
        {
            // Clicks in the unusable state are swallowed without raising the event.
            if (!m_isCanUse)
            {
                return;
            }
            
            OnBtnClickEvent.Invoke();
        }
    }
}
