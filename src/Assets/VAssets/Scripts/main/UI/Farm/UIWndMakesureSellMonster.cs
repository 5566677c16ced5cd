/*
 * Confirmation window for selling a farm monster. The open argument is the UserMonster, whose name
 * and computed price fill the message. OK sends FarmModule.SealMonster with the monster and hole
 * IDs and then closes; Cancel only closes.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;
using ElmeTia.Module;
using ElmeTia.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI.Farm
{
	public class UIWndMakesureSellMonster : UIWndWithSimpleAnim
	{
        public Text txtContent;
        public Button BtnOK;
        public Button BtnCancel;
        loginServer.farm.s2c.UserMonster m_userMonster;

        #region LifeCircle
        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);
            // The as cast gives null for any other argument, and SetData would then fail on the
            // null monster, so callers must pass a UserMonster.
            m_userMonster = arg as loginServer.farm.s2c.UserMonster;
            SetData();
        }

        protected override void Init()
        {
            if (m_isInit) return;
            BtnOK.onClick.AddListener(OnBtnOK);
            BtnCancel.onClick.AddListener(OnBtnCancel);
            m_isInit = true;
        }
        #endregion

        private void SetData()
        {
            // The price is the config's base sale price times the monster's weight, stored as
            // long. For example, base 20 and weight 7 give 140, which GameUtils.Number2Str then
            // formats.
            long priceSell = Singleton<ModuleManager>.Instance.GetModule<FarmModule>().FarmConfig.sealBasePrice * m_userMonster.weight;
            txtContent.text = string.Format("出售{0}将获得{1}金币，是否出售？", m_userMonster.name, GameUtils.Number2Str(priceSell));
        }

        #region ButtonListener
        private void OnBtnOK()
        {
            Singleton<ModuleManager>.Instance.GetModule<FarmModule>().SealMonster(m_userMonster.monsterID, m_userMonster.holeID);
            Singleton<UIManager>.Instance.CloseWindow("UI/Farm/UIWndMakesureSellMonster");
        }

        private void OnBtnCancel()
        {
            Singleton<UIManager>.Instance.CloseWindow("UI/Farm/UIWndMakesureSellMonster");
        }
        #endregion
    }
}
