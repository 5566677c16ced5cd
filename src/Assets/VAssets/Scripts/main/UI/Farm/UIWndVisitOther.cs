/*
 * Window where the player types a game ID to visit; an accepted ID goes to
 * FarmModule.VisitOtherFarm.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;
using ElmeTia.GlobalUI;
using ElmeTia.Module;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI.Farm
{
	public class UIWndVisitOther : UIWndWithSimpleAnim
	{
        #region Variables
		[SerializeField]
		private InputField m_IFOtherID;
		[SerializeField]
		private Button m_btnVisit;
        #endregion

        #region Life
        protected override void Init()
        {
            if (m_isInit) return;
            m_btnVisit.onClick.AddListener(OnBtnVisit);
            m_isInit = true;
        }
        #endregion

        #region ButtonListener
        private void OnBtnVisit()
        {
            int otherID = 0;
            // TryParse leaves 0 for empty, non-numeric or out-of-int-range text. That text, like a
            // typed 0, gets the notice below and sends no visit. "12345" visits ID 12345.
            int.TryParse(m_IFOtherID.text, out otherID);
            if (otherID == 0)
            {
                UIAPI.ShowNotifyMessage("GameID不可为空");
                return;
            }
            Singleton<ModuleManager>.Instance.GetModule<FarmModule>().VisitOtherFarm(otherID);
        }
        #endregion
    }
}
