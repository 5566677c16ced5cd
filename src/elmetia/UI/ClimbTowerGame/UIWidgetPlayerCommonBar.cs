/*
 * Shows the logged-in user's head, VIP order, nickname, score and gift balance. It redraws
 * whenever the main user data raises its change event, listening only from open until close.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;
using ElmeTia.ClientServices;
using ElmeTia.Module;
using UnityEngine;

namespace ElmeTia.UI.ClimbTowerGame
{
    public class UIWidgetPlayerCommonBar : UIWidget
    {
        public ViewMainUserInfo    VMUI;
        public ViewScoreCoinBar    VScoreBar;
        public ViewGiftCoinBar     VGiftBar;

        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);
            this.UILayer = (int)ManagedUIPageLayer.LayerInfoTips;
            
            // Subscribing on open and unsubscribing in OnClose avoids stacked callbacks across
            // reopenings. The immediate RefreshData call covers changes made while the bar was
            // closed.
            Singleton<LoginOnlineManager>.Instance.MainUserData.OnUserDataChangeEvent.AddListener(RefreshData);
            RefreshData();
        }

        protected override void Init()
        {
            if (m_isInit)
                return;

            // There are no bindings to make here, so this only marks the bar as initialised.
            m_isInit = true;
        }

        protected override void OnClose(object arg = null)
        {
            base.OnClose(arg);
            Singleton<LoginOnlineManager>.Instance.MainUserData.OnUserDataChangeEvent.RemoveListener(RefreshData);
        }

        private void RefreshData()
        {
            // The head and nickname come from the login result, while the VIP order, score and
            // present come from scoreInfo.
            VMUI.SetUserInfo(Singleton<LoginOnlineManager>.Instance.MainUserData.loginSuccess.faceID,
                Singleton<LoginOnlineManager>.Instance.MainUserData.scoreInfo.memberOrder,
                Singleton<LoginOnlineManager>.Instance.MainUserData.loginSuccess.nickName);

            
            VScoreBar.SetData(Singleton<LoginOnlineManager>.Instance.MainUserData.scoreInfo.score);
            VGiftBar.SetData(Singleton<LoginOnlineManager>.Instance.MainUserData.scoreInfo.present);
        }
    }
}
