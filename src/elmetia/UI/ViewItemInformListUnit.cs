/*
 * One row in the notification list, with two visual states, Normal and Select, each having its own
 * object and title text. SetData resets the row to Normal. A click, or SelectUnit, marks the row
 * selected and asks the UIWndInformBox window to open that mail, passing the row itself.
 */
using UnityEngine;
using UnityEngine.UI;
using SysaRix;
using ElmeTia.Module;
using SysaRix.EG_Unity.UI;

namespace ElmeTia.UI
{
    /// <summary>
    /// 邮件通知列表Unit
    /// </summary>
    public class ViewItemInformListUnit : UIViewUnit
    {
        public enum EUIStateType
        {
            Normal = 0,
            Select = 1,
        }

        public GameObject StateNormalGO;
        public Text TextNormal;

        public GameObject StateSelectGO;
        public Text TextSelect;

        public Button BtnRead;

        public int MailID;
        public int MailType;
        private EUIStateType m_stateType = EUIStateType.Normal;

        private void Awake()
        {
            // The listener is added once in Awake, so reusing a row through SetData does not stack
            // click handlers.
            BtnRead.onClick.AddListener(OnRead);
        }

        public void SetData(int mailID, int mailType, string title)
        {
            // Any earlier selection is cleared whenever new data is bound.
            m_stateType = EUIStateType.Normal;
            MailID = mailID;
            MailType = mailType;
            // Both state texts get the same title, so switching states never changes the wording
            // shown.
            TextNormal.text = title;
            TextSelect.text = title;
            SwitchUIState(m_stateType);
        }

        public void SwitchUIState(EUIStateType stateType)
        {
            if(stateType == EUIStateType.Normal)
            {
                StateNormalGO.SetActive(true);
                StateSelectGO.SetActive(false);
            }
            else
            {
                StateNormalGO.SetActive(false);
                StateSelectGO.SetActive(true);
            }
        }

        public void SelectUnit()
        {
            // Selecting from code goes through the same path as a click, so it also opens the
            // mail.
            OnRead();
        }

        private void OnRead()
        {
            m_stateType = EUIStateType.Select;
            SwitchUIState(m_stateType);
            //打开邮件
            var wndMailBox = Singleton<UIManager>.Instance.GetUI("UI/Mail/UIWndInformBox") as UIWndInformBox;
            // The row passes itself so the inform box can refer back to the row that opened it.
            wndMailBox.OpenInform(MailID, MailType, this);
        }
    }
}
