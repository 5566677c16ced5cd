/*
 * A tab button that, when clicked, raises OnTabChangedEvent with its TabID and then switches
 * itself to the shown image. It sets only its own state; SetShowState(false) must be called on a
 * tab to return it to the normal image.
 */
using UnityEngine;
using UnityEngine.UI;
using SysaRix;
using SysaRix.EG_Unity.UI;

namespace ElmeTia.UI
{
    public class ViewTabSwitchShowBtn : UIViewUnit
    {
        public int TabID;

        public Button BtnClick;

        public Image ImageN;
        
        public Image ImageShow;
        
        public EGMessageEvent<int> OnTabChangedEvent = new EGMessageEvent<int>();
	
        void Awake()
		{
			BtnClick.onClick.AddListener(OnBtnClick);
		}
        
        private void OnBtnClick()
        {
            OnTabChangedEvent.Invoke(TabID);
            SetShowState(true);
        }
        
        public void SetShowState(bool isShow)
        {
            ImageN.gameObject.SetActive(!isShow);
            ImageShow.gameObject.SetActive(isShow);
        }

    }
}
