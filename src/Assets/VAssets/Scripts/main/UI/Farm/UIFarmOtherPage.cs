/*
 * Runs the page shown while viewing another player's farm. Each open fills the head, nickname and
 * ID from FarmModule's OtherViewFarm record and opens the feed-monster widget. Its buttons return
 * to the player's own farm or open the visit or game-info window.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;
using ElmeTia.ClientServices;
using ElmeTia.Module;
using ElmeTia.UI.BenefitScoreCoin;
using ElmeTia.UI.SimpleUserInfo;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI.Farm
{
	public class UIFarmOtherPage : UIPage
    {
        #region Variables
		[SerializeField]
		private ViewUserInfoHead m_VUIH;
		[SerializeField]
		private Text m_textNickName;
		[SerializeField]
		private Text m_textGameID;
		[SerializeField]
		private Button m_btnToMainPlayerFarm;
		[SerializeField]
		private Button m_btnVisitOther;
		[SerializeField]
		private Button m_btnInfo;
        #endregion

        #region Life
        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);
            SetData();
            Singleton<UIManager>.Instance.OpenWidget("UI/Farm/UIWidgetFeedMonster", null);
        }

        /// <summary>
        /// Guarded by m_isInit so that reopening the page does not register each click listener
        /// again, which would run a handler twice per click.
        /// </summary>
        protected override void Init()
        {
            if (m_isInit) return;
            m_btnToMainPlayerFarm.onClick.AddListener(this.OnBtnToMainPlayerFarm);
            m_btnVisitOther.onClick.AddListener(this.OnBtnVisitOther);
            m_btnInfo.onClick.AddListener(this.OnBtnInfo);
            m_isInit = true;
        }
        #endregion

		/// <summary>
		/// Reads OtherViewFarm.info, so that record must already hold the visited farm when the
		/// page opens. A game ID of 12345 is shown as "ID: 12345".
		/// </summary>
		private void SetData()
		{
            FarmModule module = Singleton<ModuleManager>.Instance.GetModule<FarmModule>();
            m_VUIH.SetUserInfo(module.OtherViewFarm.info.faceID, module.OtherViewFarm.info.memberOrder);
            m_textNickName.text = module.OtherViewFarm.info.nickName;
            m_textGameID.text = string.Format("ID: {0}", module.OtherViewFarm.info.gameID);
		}

        #region ButtonListener
        private void OnBtnToMainPlayerFarm()
        {
            Singleton<ModuleManager>.Instance.GetModule<FarmModule>().EnterSelfFarm();
        }

        private void OnBtnVisitOther()
        {
            Singleton<UIManager>.Instance.OpenWindow("UI/Farm/UIWndVisitOther");
        }

        private void OnBtnInfo()
        {
            Singleton<UIManager>.Instance.OpenWindow("UI/Farm/UIWndFarmGameInfo");
        }
        #endregion
    }
}
