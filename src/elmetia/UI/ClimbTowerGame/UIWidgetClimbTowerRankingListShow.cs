/*
 * The full ranking panel. On open it writes the player's own cleared stage and rank from the climb
 * tower module's ranking data, then slides in to local X -320. Closing hands back to the compact
 * tab: the tab is reopened first, this panel slides to -900, and only when that tween completes is
 * the panel closed by its widget path.
 */
using DG.Tweening;
using SysaRix;
using SysaRix.EG_Debuger;
using SysaRix.EG_Unity.UI;
using gameServer.tower.s2c;
using ElmeTia.Module;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI.ClimbTowerGame
{
    public class UIWidgetClimbTowerRankingListShow : UIWidget
    {
        [SerializeField]
        private Transform m_WidgetT;
        
        [SerializeField]
        private Button m_BtnClose;

        [SerializeField]
        private ViewTabCenter m_rankingListTab;

        [SerializeField]
        private Text m_textLevelNum;
        
        [SerializeField]
        private Text m_textRank;

        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);
            this.UILayer = (int)ManagedUIPageLayer.LayerCommonTips;
            
            ShowContent();
            m_WidgetT.DOLocalMoveX(-320, 0.2f);
        }
        
        protected override void Init()
        {
            if (m_isInit)
                return;
            
            m_BtnClose.onClick.AddListener(OnBtnClose);
            m_isInit = true;
        }

        private void ShowContent()
        {
            TowerRanking towerRanking = Singleton<ModuleManager>.Instance.GetModule<ClimbTowerGameModule>().TowerRanking;

            // Shows mySceneNum minus one, so a mySceneNum of 5 displays 4.
            m_textLevelNum.text = (towerRanking.mySceneNum - 1) + "";

            // A value of -1 marks the player as unranked and shows fixed text. Any other value is
            // printed as it is.
            if (-1 == towerRanking.myRanking)
            {
                m_textRank.text = "未入榜";
            }
            else
            {
                m_textRank.text = towerRanking.myRanking + "";
            }
        }
        #region 元件响应方法

        private void OnBtnClose()
        {
            Singleton<UIManager>.Instance.OpenWidget("UI/ClimbTowerGame/Room/UIWidgetClimbTowerRankingListMicro");
            // Closing in OnComplete lets the slide-out play fully before the widget goes away.
            m_WidgetT.DOLocalMoveX(-900, 0.2f).OnComplete(WaitClose);
        }
        #endregion

        private void WaitClose()
        {
            Singleton<UIManager>.Instance.CloseWidget("UI/ClimbTowerGame/Room/UIWidgetClimbTowerRankingListShow");
        }
    }
}
