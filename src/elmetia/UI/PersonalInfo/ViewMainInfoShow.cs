/*
 * Read-only personal-info panel. SetData shows the nickname and switches between the male and
 * female images by gender. The settings button asks the UIWndMainUserInfo window, found by its UI
 * path, to show the editing content.
 */
using UnityEngine;
using UnityEngine.UI;

using SysaRix;
using SysaRix.EG_Unity.UI;


namespace ElmeTia.UI.PersonalInfo
{
    public class ViewMainInfoShow : UIViewUnit
    {
        /// <summary>
        /// 设置按钮
        /// </summary>
        public Button BtnSet;

        /// <summary>
        /// 昵称 Text
        /// </summary>
        public Text TextNickName;
        /// <summary>
        /// 男
        /// </summary>
        public Image ImageMale;
        /// <summary>
        /// 女
        /// </summary>
        public Image ImageFamle;


        void Awake()
        {
            BtnSet.onClick.AddListener(OnSetClick);
        }


        #region external method

        public void SetData(string nickname, int gender)
        {
            TextNickName.text = nickname;

            // 设置头像（假的）
            if (0 == gender)
            {// male
                // Only 0 counts as male; every other value, negative ones included, shows the
                // female image. Exactly one of the two images is active afterwards.
                ImageMale.gameObject.SetActive(true);
                ImageFamle.gameObject.SetActive(false);
            }
            else
            {// female
                ImageMale.gameObject.SetActive(false);
                ImageFamle.gameObject.SetActive(true);
            }
        }

        #endregion external method


        #region event method

        private void OnSetClick()
        {
            var windowMain = Singleton<UIManager>.Instance.GetUI("UI/Home/UIWndMainUserInfo") as UIWndMainUserInfo;
            // If the lookup finds no such window, the click does nothing.
            if (null != windowMain)
            {
                windowMain.ShowMainInfoSetContent();
            }
        }

        #endregion event method
    }
}
