/*
 * Tab button of the store window. A click asks UIWndStore to show the tab in UIState, which
 * UIWndStore.Init assigns. SetShowState swaps between the unselected image and the selected image.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;
using ElmeTia.ClientServices;
using ElmeTia.Utils;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


namespace ElmeTia.UI
{
    public class ViewSwitchShowBtn : UIViewUnit
    {
        public Button BtnClick;
        public Image ImageN;
        public Image ImageShow;

        public UIWndStore.EUIStateType UIState;

        private void Awake()
        {
            BtnClick.onClick.AddListener(OnBtnClick);
        }

        private void OnBtnClick()
        {
            (Singleton<UIManager>.Instance.GetUI("UI/Store/UIWndStore") as UIWndStore).ShowStateStore(UIState);
        }

        /// <summary>
        /// Exactly one of the two images is active: ImageShow when isShow is true, ImageN
        /// otherwise.
        /// </summary>
        public void SetShowState(bool isShow)
        {
            ImageN.gameObject.SetActive(!isShow);
            ImageShow.gameObject.SetActive(isShow);
        }
    }
}
