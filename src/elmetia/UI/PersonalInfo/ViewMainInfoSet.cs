/*
 * Editable personal-info panel for nickname and gender. SetData fills the text and toggles, and
 * the toggle handlers track the chosen gender in m_pageGender (0 male, 1 female). The random-name
 * and commit buttons forward to the UIWndMainUserInfo window, found through the UI manager by its
 * path. Both do nothing when that lookup returns no such window.
 */
using UnityEngine;
using UnityEngine.UI;

using SysaRix;
using SysaRix.EG_Unity.UI;


namespace ElmeTia.UI.PersonalInfo
{
    public class ViewMainInfoSet : UIViewUnit
    {
        /// <summary>
        /// 提交按钮
        /// </summary>
        public Button BtnCommit;
        /// <summary>
        /// 随机昵称按钮
        /// </summary>
        public Button BtnRandom;
        /// <summary>
        /// 昵称 Text
        /// </summary>
        public Text TextNickname;
        /// <summary>
        /// 性别-男
        /// </summary>
        public Toggle ToggleMale;
        /// <summary>
        /// 性别-女
        /// </summary>
        public Toggle ToggleFemale;

        /// <summary>
        /// 当前选定的性别
        /// </summary>
        int m_pageGender;

        #region mono method

        void Awake()
        {
            BtnCommit.onClick.AddListener(OnCommit);
            BtnRandom.onClick.AddListener(OnRandomName);
            ToggleMale.onValueChanged.AddListener(OnToggleMale);
            ToggleFemale.onValueChanged.AddListener(OnToggleFemale);
        }

        #endregion mono method


        #region external method

        public void SetData(string nickName, int gender)
        {
            TextNickname.text = nickName;

            // 性别中，0是男，1是女
            m_pageGender = gender;
            // Any nonzero gender shows as female. Only one toggle is set on here; the other is not
            // cleared. Setting isOn raises onValueChanged when the value actually changes, and the
            // toggle handlers can then rewrite m_pageGender to 0 or 1.
            if (0 == gender)
            {// 男
                ToggleMale.isOn = true;
            }
            else
            {// 女
                ToggleFemale.isOn = true;
            }
        }

        #endregion external method


        #region event method

        private void OnRandomName()
        {
            var windowMain = Singleton<UIManager>.Instance.GetUI("UI/Home/UIWndMainUserInfo") as UIWndMainUserInfo;
            if (null != windowMain)
            {
                TextNickname.text = windowMain.GetRandomNickName();
            }
        }

        private void OnCommit()
        {
            var windowMain = Singleton<UIManager>.Instance.GetUI("UI/Home/UIWndMainUserInfo") as UIWndMainUserInfo;
            if (null != windowMain)
            {
                // Sends the nickname currently displayed, including one filled in by the random
                // button, together with the tracked gender.
                windowMain.TryCommitUserInfo(TextNickname.text, m_pageGender);
            }
        }

        private void OnToggleMale(bool ison)
        {
            // Only the toggle being turned on updates the gender. The off event from the other
            // toggle is ignored.
            if (ison)
            {
                // 设置男、女
                m_pageGender = 0;
            }
        }

        private void OnToggleFemale(bool ison)
        {
            if (ison)
            {
                // 设置男、女
                m_pageGender = 1;
            }
        }

        #endregion event method
    }
}
