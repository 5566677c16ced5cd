/*
 * Runs the tower-climbing room page. On first open it fetches the climb tower module and
 * subscribes the pool score view to the module's pool info event. On every open it shows the
 * player bar and pushes the player's current scene and pool score into the child views. Level
 * clicks and current-selection messages both feed SetLevelSelector, which looks up that scene's
 * tower data and moves the selector popup onto the level's transform.
 */
using SysaRix;
using SysaRix.EG_Debuger;
using SysaRix.EG_Unity.UI;
using ElmeTia.Module;
using UnityEngine;
using gameServer.tower.s2c;
using ElmeTia.UI.ClimbTowerGame;

namespace ElmeTia.UI
{
    /// <summary>
    /// 爬塔界面
    /// </summary>
    public class UIClimbTowerRoomPage : UIPage
    {
        [SerializeField] ViewLevelSelector m_vLevelSelector;
        [SerializeField] ViewPoolScore m_vPoolScore;
        [SerializeField] ViewTowerLevelMap m_vTowerLevelMap;

        private ClimbTowerGameModule m_ctgModule;

        /// <summary>
        /// Scene whose details the selector shows; each click is compared against it, so a repeat
        /// click on the player's current scene starts play.
        /// </summary>
        private int m_selectSceneID;





        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);

            // Lookup and subscription run only on the first open, so reopening the page does not
            // add the pool score listener again.
            if (m_ctgModule == null)
            {
                m_ctgModule = Singleton<ModuleManager>.Instance.GetModule<ClimbTowerGameModule>();
                m_ctgModule.OnRsqTowerPoolInfoEvent.AddListener(m_vPoolScore.SetData);
            }

            Singleton<UIManager>.Instance.OpenWidget("UI/Home/UIWidgetPlayerCommonBar");

            m_selectSceneID = 0;
            ShowData();
        }

        protected override void Init()
        {
            if (m_isInit)
            {
                return;
            }
            MessageCenterExtensions.AddTypeObserver(ViewItemTowerLevel.MSG_TowerLevelClick/*关卡单元被点击*/, OnTowerLevelClick);
            MessageCenterExtensions.AddTypeObserver(ViewItemMultTowerLevels.MSG_CurSelectSceneIDPos/*有选中的items出现*/, OnFindCurSceneLevel);

            m_isInit = true;
        }

        protected override void OnBtnGoBack()
        {
            m_ctgModule.BackToHome();
        }

        private void ShowData()
        {
            // Seeding the selection with the player's current scene means the first click on that
            // level starts play at once instead of only selecting it.
            m_selectSceneID = m_ctgModule.TowerRanking.mySceneNum;

            m_vTowerLevelMap.CurSelectSceneID = m_ctgModule.TowerRanking.mySceneNum;
            m_vTowerLevelMap.ShowContent();
            m_vPoolScore.SetData(m_ctgModule.TowerRanking.poolScore);
        }

        private void SetLevelSelector(int sceneID, Transform levelT)
        {
            m_selectSceneID = sceneID;

            Tower towerData = m_ctgModule.GetTower(sceneID);
            m_vLevelSelector.SetData(levelT, towerData.sceneID, towerData.maxTimes, towerData.score);
        }

        #region 消息监听
        private void OnTowerLevelClick(params object[] arg)
        {
            // Arguments arrive as scene ID then transform, the order ViewItemTowerLevel posts
            // them; any other types make these casts throw.
            int sceneID = (int)arg[0];
            Transform levelT = (Transform)arg[1];

            // Example: with current scene 12, clicking level 5 selects 5, clicking 12 selects 12,
            // and clicking 12 again plays the next level.
            if (m_selectSceneID == sceneID && sceneID == m_ctgModule.TowerRanking.mySceneNum)
            {
                SysaRix.Singleton<SysaRix.ModuleManager>.Instance.GetModule<ElmeTia.Module.ClimbTowerGameModule>().PlayNextLevel();
                return;
            }
            SetLevelSelector(sceneID, levelT);
        }
        /// <summary>
        /// 因为字符串的原因，第一次创建单元序列几乎是同时创建出来的
        /// 但是打印的顺序又有先有后，但是第一个是创建出来的最后一个字符串单元序列，
        /// 找到第一个字符串单元序列的当前关卡数据，并且显示
        /// </summary>
        private void OnFindNextSceneLevel(params object[] arg)
        {
            int sceneID = (int)arg[0];
            Transform levelT = (Transform)arg[1];

            if (m_selectSceneID <= 0)
            {
                SetLevelSelector(sceneID, levelT);
            }
        }
        /// <summary>
        /// 如果找到最初的选中的关卡数据，还要显示具体信息
        /// </summary>
        private void OnFindCurSceneLevel(params object[] arg)
        {
            int sceneID = (int)arg[0];
            Transform levelT = (Transform)arg[1];

            // Only the message for the scene already selected moves the selector, placing it on
            // that item once the map has built it.
            if (m_selectSceneID == sceneID)
            {
                SetLevelSelector(sceneID, levelT);
            }
        }
        #endregion
    }
}
