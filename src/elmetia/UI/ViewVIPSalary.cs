/*
 * Shows one salary row per VIP level. Each award info from VIPModule is placed in the row at its
 * memberOrder minus one, with its coin amount and button state set. The store button opens the
 * store on its YH tab and closes the daily-rewards window.
 */
using System.Collections.Generic;
using SysaRix;
using SysaRix.EG_Unity.UI;
using loginServer.exchange.s2c;
using ElmeTia.Module;
using UnityEngine;
using UnityEngine.UI;


namespace ElmeTia.UI {
    public class ViewVIPSalary : UIViewUnit {
        /// <summary>
        /// Row i stands for VIP level i+1.
        /// </summary>
        public List<ViewItemVIPSalary> VIVIPSs;
        public Button BtnYHStore;

        private VIPModule m_vipM;

        private void Awake() {
            BtnYHStore.onClick.AddListener(OnBtnYHStore);
        }

        #region 显示
        public void Show() {
            m_vipM = Singleton<ModuleManager>.Instance.GetModule<VIPModule>();
            // If the module returns null, every row keeps its previous content.
            List<VipAwardInfo> vipAward = m_vipM.GetVipAwardInfosByAwardType(VIPModule.EAwardType.VIPSalary);
            if (null == vipAward) {
                return;
            }
            for (int i = 0; i < vipAward.Count; i++) {
                int vipLv = vipAward[i].memberOrder;
                // Levels of 0 or below, or above the row count, are skipped. For example,
                // memberOrder 3 fills VIVIPSs[2] only when there are at least 3 rows.
                if (0 < vipLv && VIVIPSs.Count >= vipLv) {
                    VIVIPSs[vipLv - 1].VIPLv = vipLv;
                    VIVIPSs[vipLv - 1].SetData(vipAward[i].maxAwardScore);
                    // A usedNum of -1 selects ToPay. Otherwise, usedNum at or above maxNum means
                    // HasGeted, and any lower count means Get.
                    if (-1 == vipAward[i].usedNum) {
                        VIVIPSs[vipLv - 1].SetBtnState(ViewItemVIPSalary.EBtnState.ToPay);
                    }
                    else {
                        //已经领取次数达到上限，领取按钮灰色，已领取
                        if (vipAward[i].maxNum <= vipAward[i].usedNum) {
                            VIVIPSs[vipLv - 1].SetBtnState(ViewItemVIPSalary.EBtnState.HasGeted);
                        }
                        else if (vipAward[i].maxNum > vipAward[i].usedNum) {
                            VIVIPSs[vipLv - 1].SetBtnState(ViewItemVIPSalary.EBtnState.Get);
                        }
                        else {
                            VIVIPSs[vipLv - 1].SetBtnState(ViewItemVIPSalary.EBtnState.Get);
                        }
                    }
                }
            }
        }
        #endregion

        private void OnBtnYHStore() {
            // Opens the store on its YH tab, then closes this daily-rewards window.
            Singleton<ModuleManager>.Instance.GetModule<StoreModule>().AskOpenUI(UIWndStore.EUIStateType.YH);
            Singleton<UIManager>.Instance.CloseWindow("UI/EveryDayGet/UIWndEveryDayGet");
        }
    }
}
