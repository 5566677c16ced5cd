/*
 * A compact ranking tab that slides in on open and shows head icons for the leading entries of
 * today's tower ranking. Its button requests fresh rankings from the climb tower module. A
 * listener that removes itself on the response then opens the full ranking widget and slides this
 * tab further aside.
 */
using DG.Tweening;
using SysaRix;
using SysaRix.EG_Debuger;
using SysaRix.EG_Unity.UI;
using ElmeTia.Module;
using ElmeTia.UI.SimpleUserInfo;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI.ClimbTowerGame
{
    public class UIWidgetClimbTowerRankingListMicro : UIWidget
    {
        public Transform WidgetT;

        public Button BtnOpen;

        public System.Collections.Generic.List<ViewUserInfoHead> VUIHs;

        private ClimbTowerGameModule m_ctgModule;

        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);
            this.UILayer = (int)ManagedUIPageLayer.LayerCommonTips;
            WidgetT.DOLocalMoveX(-527, 0.2f);

            RefreshUsers();
        }

        protected override void Init()
        {
            if (m_isInit)
                return;

            // The module is resolved once here and reused by RefreshUsers and the button handler.
            m_ctgModule = Singleton<ModuleManager>.Instance.GetModule<ClimbTowerGameModule>();

            BtnOpen.onClick.AddListener(OnBtnOpen);

            m_isInit = true;
        }

        private void RefreshUsers()
        {
            var list  = m_ctgModule.TowerRanking.todayList;
            var count = list.Count;

            // Heads are filled in order, up to the smaller of the head count and the entry count.
            // Heads past the end of the list keep whatever they showed before.
            for (int i = 0; i < VUIHs.Count; i++)
            {
                if(i >= count)
                    break;
                
                VUIHs[i].SetUserInfo(list[i].faceID, list[i].memberOrder);
            }
        }

        #region 元件响应方法

        private void OnBtnOpen()
        {
            // The listener is added before the request, so a response raised during
            // AskTowerRanking still reaches it.
            m_ctgModule.OnRsqTowerRankingEvent.AddListener(WaitOpenRankingListShow);
            m_ctgModule.AskTowerRanking();
        }

        #endregion

        #region 逻辑

        private void WaitOpenRankingListShow()
        {
            // Removes itself first, so later ranking responses do not reopen the full list.
            m_ctgModule.OnRsqTowerRankingEvent.RemoveListener(WaitOpenRankingListShow);
            
            Singleton<UIManager>.Instance.OpenWidget("UI/ClimbTowerGame/Room/UIWidgetClimbTowerRankingListShow");
            // Slides this tab from local X -527 to -700 over 0.2 s while the full list is shown.
            WidgetT.DOLocalMoveX(-700, 0.2f);
        }
        #endregion
    }
}
