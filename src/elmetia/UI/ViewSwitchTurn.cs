/*
 * A two-state toggle for one settings entry. SetData stores the state and shows one of two
 * objects, and each tap flips the state, redraws it and reports it with the entry's id to the app
 * settings window.
 */
using UnityEngine.UI;
using ElmeTia.Module;
using ElmeTia.ConfigData;
using ElmeTia.GlobalUI;
using SysaRix;
using UnityEngine;
using SysaRix.EG_Unity;
using SysaRix.EG_Unity.UI;
using SysaRix.EG_Debuger;
using DG.Tweening;

namespace ElmeTia.UI
{
		public class ViewSwitchTurn : UIViewUnit 
		{
        public Button BtnSwitch;
        public GameObject Left_GO;
        public GameObject Right_GO;

        int m_UIID;
        bool m_isB;
        private void Awake()
        {
            BtnSwitch.onClick.AddListener(OnSwitch);
        }

        public void SetData(int uiID,bool isB)
        {
            m_UIID = uiID;
            m_isB = isB;
            Switch(m_isB);
        }
        void Switch(bool isB)
        {
            m_isB = isB;
            // True shows the right object and hides the left, and false does the reverse.
            if (isB)
            {
                Left_GO.gameObject.SetActive(false);
                Right_GO.gameObject.SetActive(true);
            }
            else
            {
                Left_GO.gameObject.SetActive(true);
                Right_GO.gameObject.SetActive(false);
            }
        }

        void OnSwitch()
        {
            m_isB = !m_isB;
            Switch(m_isB);
            // The settings window is looked up by its resource path on every tap.
            UIWndAppSetting appSetting = UIManager.Instance.GetUI("UI/Setting/UIWndAppSetting") as UIWndAppSetting;
            appSetting.SwitchTurn(m_UIID, m_isB);
        }
    }
}
