/*
 * Runs the page for the player's own farm. OnOpen caches FarmModule, subscribes to user-data
 * changes, farm-exp gains and two hole messages, then fills the player panel and coin bars.
 * OnClose removes the same subscriptions, so an open must come before its close. Hole messages
 * place or hide the shared monster-command view. Most buttons open windows, but the feed-record
 * button waits for the module's reply first.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;
using ElmeTia.ClientServices;
using ElmeTia.Farm;
using ElmeTia.GlobalUI;
using ElmeTia.Module;
using ElmeTia.UI.BenefitScoreCoin;
using ElmeTia.Utils;
using loginServer.farm.s2c;
using UnityEngine;
using UnityEngine.UI;
using SysaRix.EG_Debuger;
using TMPro;

namespace ElmeTia.UI.Farm
{
	public class UIFarmSelfPage : UIPage
    {
        #region Variables
        [SerializeField]
        private ViewMainplayerInfo m_vMPI;
        [SerializeField]
        private Button m_btnMyZoo;
        [SerializeField]
        private ViewScoreCoinBar m_vSCBar;
        [SerializeField]
        private ViewGiftCoinBar m_vGCBar;
        [SerializeField]
        private Button m_btnVisitOther;
        [SerializeField]
        private Button m_btnFeedRecord;
        [SerializeField]
        private Button m_btnSafeBox;
        [SerializeField]
        private Button m_btnInfo;

        /// <summary>
        /// Monster command buttons. The show message places them on a hole; open, close and the
        /// hide message hide them.
        /// </summary>
        public ViewMonsterCommand VMCommand;

        /// <summary>
        /// Set in OnOpen and read by OnClose and the handlers, so these rely on the page having
        /// been opened first.
        /// </summary>
        private FarmModule m_farmM;
        #endregion

        #region Life
        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);

            VMCommand.SetVisible(false);

            // Fetched before the listeners below, because the exp subscription goes through this
            // field.
            m_farmM = Singleton<ModuleManager>.Instance.GetModule<FarmModule>();

            Singleton<LoginOnlineManager>.Instance.MainUserData.OnUserDataChangeEvent.AddListener(RefreshData);
            m_farmM.OnAddMyFarmExpEvent.AddListener(OnAddMyFarmExp);

            MessageCenterExtensions.AddTypeObserver("Farm.VFarmHole.ShowMonsterBtnsAtHole", HandleMsgShowMonsterBtnsAtHole);
            MessageCenterExtensions.AddTypeObserver("Farm.VFarmHole.DisShowMonsterBtns", HandleMsgDisShowMonsterBtns);
            m_vMPI.SetData();
            RefreshData();

            Singleton<UIManager>.Instance.OpenWidget("UI/Farm/UIWidgetFeedMonster", null);
        }

        protected override void Init()
        {
            if (m_isInit) return;
            m_btnVisitOther.onClick.AddListener(this.OnBtnVisitOther);
            m_btnFeedRecord.onClick.AddListener(OnBtnFeedRecord);
            m_btnSafeBox.onClick.AddListener(OnBtnSafeBox);
            m_btnInfo.onClick.AddListener(OnBtnInfo);
            m_btnMyZoo.onClick.AddListener(OnBtnMyZoo);
            m_isInit = true;
        }

        protected override void OnClose(object arg = null)
        {
            base.OnClose(arg);
            // Each removal mirrors an addition in OnOpen. Leaving one out would keep the closed
            // page reacting to user-data, exp or hole events.
            Singleton<LoginOnlineManager>.Instance.MainUserData.OnUserDataChangeEvent.RemoveListener(RefreshData);
            m_farmM.OnAddMyFarmExpEvent.RemoveListener(OnAddMyFarmExp);

            MessageCenterExtensions.RemoveTypeObserver("Farm.VFarmHole.ShowMonsterBtnsAtHole", HandleMsgShowMonsterBtnsAtHole);
            MessageCenterExtensions.RemoveTypeObserver("Farm.VFarmHole.DisShowMonsterBtns", HandleMsgDisShowMonsterBtns);

            VMCommand.SetVisible(false);
        }

        /// <summary>
        /// Going back leaves the farm through FarmModule.BackToHome instead of the base page's back
        /// handling.
        /// </summary>
        protected override void OnBtnGoBack()
        {
            Singleton<ModuleManager>.Instance.GetModule<FarmModule>().BackToHome(null);
        }
        #endregion

        /// <summary>
        /// Called on open and on every user-data change. Score goes to the score bar and present
        /// goes to the gift bar.
        /// </summary>
        private void RefreshData()
        {
            m_vSCBar.SetData(Singleton<LoginOnlineManager>.Instance.MainUserData.scoreInfo.score);
            m_vGCBar.SetData(Singleton<LoginOnlineManager>.Instance.MainUserData.scoreInfo.present);
        }

        /// <summary>
        /// 为自家农场添加经验成功时调用，有可能升级
        /// </summary>
        private void OnAddMyFarmExp(int addExp, loginServer.farm.s2c.Exp messageExpOrg, loginServer.farm.s2c.Exp messageExpNew)
        {
            // Passes the level from before the gain, taken from the original exp message, together
            // with the cached farm info. addExp and the new exp message are not used here.
            m_vMPI.CheckAddExp(m_farmM, m_farmM.MyFarmInfo, messageExpOrg.level);
        }

        #region ButtonListener
        private void OnBtnVisitOther()
        {
            Singleton<UIManager>.Instance.OpenWindow("UI/Farm/UIWndVisitOther");
        }

        private void OnBtnFeedRecord()
        {
            // Added just before the request so that the reply opens the record window.
            // OnRsqMyFarmFeedRecord removes it again, making it one-shot per click.
            m_farmM.OnRsqMyFarmFeedRecordEvent.AddListener(OnRsqMyFarmFeedRecord);
            m_farmM.MyFarmFeedRecord();
        }

        private void OnRsqMyFarmFeedRecord(MyFarmFeedRecord myFarmFeedRecord)
        {
            m_farmM.OnRsqMyFarmFeedRecordEvent.RemoveListener(OnRsqMyFarmFeedRecord);
            Singleton<UIManager>.Instance.OpenWindow("UI/Farm/UIWndMyFarmFeedRecord", myFarmFeedRecord);
        }

        private void OnBtnSafeBox()
        {
            Singleton<UIManager>.Instance.OpenWindow("UI/SafeBox/UIWndSafeBox");
        }

        private void OnBtnMyZoo()
        {
            Singleton<UIManager>.Instance.OpenWindow("UI/Farm/UIWndMyZoo");
        }

        private void OnBtnInfo()
        {
            Singleton<UIManager>.Instance.OpenWindow("UI/Farm/UIWndFarmGameInfo");
        }
        #endregion

        #region Message

        private void HandleMsgShowMonsterBtnsAtHole(params object[] args)
        {
            // Takes the hole from the first argument. A null or empty argument list, or a value
            // that is not a VFarmHole, gives null, which is logged.
            VFarmHole vFarmHole = args == null || args.Length == 0 ? null : args[0] as VFarmHole;
            if (null == vFarmHole)
            {
                DebugHelper.LogWarning("RuntimeError!! {0} is null", vFarmHole);
            }
            VMCommand.ShowToTarget(vFarmHole);
        }

        private void HandleMsgDisShowMonsterBtns(params object[] args)
        {
            VMCommand.SetVisible(false);
        }

        #endregion
    }
}
