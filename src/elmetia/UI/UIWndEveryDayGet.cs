/*
 * Shows a daily-rewards window with three tabbed panels: VIP salary, benefit score coins and
 * sign-in awards. Init numbers the tab buttons from 1 so each tab ID equals an EUIStateType value,
 * and OnOpen always starts on the VIP salary tab. OnTabSwitch highlights the chosen button, and
 * ShowUIState refreshes and activates the matching panel while hiding the other two. The sign-in
 * panel is loaded from a prefab the first time it is needed. A VIPModule event refreshes a panel
 * only while that panel's tab is the one on screen.
 */
using System.Collections.Generic;
using SysaRix;
using SysaRix.EG_Unity.UI;
using ElmeTia.Module;
using ElmeTia.UI.BenefitScoreCoin;
using UnityEngine;

namespace ElmeTia.UI {
    /// <summary>
    /// Relies on Init having run before OnOpen, because OnTabSwitch indexes VTSSBtns by TabID and
    /// those IDs are assigned only in Init.
    /// </summary>
    public class UIWndEveryDayGet : UIWndWithSimpleAnim {
        public enum EUIStateType {
            VIPSalary = 1,
            BenefitScoreCoin,
            SignAward,
        }

        /// <summary>
        /// Resource path of the prefab that ShowSignAward loads when no ViewSignAward is assigned.
        /// </summary>
        private string UIViewSignAward = "UI/SignAward/Panel_SignAward";

        /// <summary>
        /// Current tab, which OnGetVipScoreAwardInfo reads to decide which panel to refresh.
        /// </summary>
        protected EUIStateType m_uiState = EUIStateType.VIPSalary;

        [SerializeField]
        private ViewVIPSalary m_VIPSalary;
        [SerializeField]
        private ViewBenefitScoreCoin m_BenefitScoreCoin;
        [SerializeField]
        private ViewSignAward m_vSignAward;

        /// <summary>
        /// Button order sets the tabs: index i gets TabID i+1, so the list must follow VIPSalary,
        /// BenefitScoreCoin, SignAward.
        /// </summary>
        [SerializeField]
        private List<ViewTabSwitchShowBtn> VTSSBtns;

        protected override void OnOpen(object arg = null) {
            base.OnOpen(arg);
            // Lets the VIP module refresh the visible panel whenever award info arrives from the
            // server.
            Singleton<ModuleManager>.Instance.GetModule<VIPModule>().OnRsqGetVipScoreAwardInfoEvent.AddListener(OnGetVipScoreAwardInfo);
            OnTabSwitch((int)EUIStateType.VIPSalary);
        }

        protected override void Init() {
            if (m_isInit) {
                return;
            }
            for (int i = 0; i < VTSSBtns.Count; i++) {
                VTSSBtns[i].TabID = i + 1;
                VTSSBtns[i].OnTabChangedEvent.AddListener(OnTabSwitch);
            }
            m_isInit = true;
        }

        /// <summary>
        /// Turns off every button whose ID differs from tabID, then shows the panel and turns that
        /// button on. For example, tabID 2 shows BenefitScoreCoin and highlights VTSSBtns[1].
        /// </summary>
        private void OnTabSwitch(int tabID) {
            for (int i = 0; i < VTSSBtns.Count; i++) {
                if (tabID != VTSSBtns[i].TabID) {
                    VTSSBtns[i].SetShowState(false);
                }
            }
            ShowUIState((EUIStateType)tabID);
            VTSSBtns[tabID - 1].SetShowState(true);
        }

        /// <summary>
        /// A value outside 1..3 matches no branch, so every panel keeps its current visibility.
        /// </summary>
        private void ShowUIState(EUIStateType state) {
            m_uiState = state;
            if (EUIStateType.VIPSalary == m_uiState) {
                ShowVIPSalary(true);
                ShowBenefitScoreCoin(false);
                ShowSignAward(false);                
            }
            else if (EUIStateType.BenefitScoreCoin == m_uiState) {
                ShowVIPSalary(false);
                ShowBenefitScoreCoin(true);
                ShowSignAward(false);
            }
            else if (EUIStateType.SignAward == m_uiState) {
                ShowVIPSalary(false);
                ShowBenefitScoreCoin(false);
                ShowSignAward(true);
            }
        }

        private void ShowVIPSalary(bool isShow) {
            // Show refreshes the content before the GameObject is activated.
            if (isShow) {
                m_VIPSalary.Show();
            }
            m_VIPSalary.gameObject.SetActive(isShow);
        }

        private void ShowBenefitScoreCoin(bool isShow) {
            if (isShow) {
                m_BenefitScoreCoin.Show();
            }
            m_BenefitScoreCoin.gameObject.SetActive(isShow);
        }

        private void ShowSignAward(bool isShow) {
            if (isShow) {
                // Created on first use: the prefab is instantiated under UIWndT and its
                // ViewSignAward is cached for later calls.
                if (null == m_vSignAward) {
                    GameObject viewGo = UIRoot.LoadUIGO(UIViewSignAward, UIWndT);
                    m_vSignAward = viewGo.GetComponent<ViewSignAward>();

                }
                m_vSignAward.Show();
                m_vSignAward.gameObject.SetActive(true);
            }
            else {
                // If the panel was never loaded, there is nothing to hide.
                if (null != m_vSignAward) {
                    m_vSignAward.gameObject.SetActive(false);
                }
            }
        }
        private void OnGetVipScoreAwardInfo(VIPModule.EAwardType eAwardType) {
            // Refreshes only when the event's award type matches the tab on screen; other events
            // are ignored.
            if (EUIStateType.VIPSalary == m_uiState && VIPModule.EAwardType.VIPSalary == eAwardType) {
                m_VIPSalary.Show();
            } else if (EUIStateType.BenefitScoreCoin == m_uiState && VIPModule.EAwardType.BenefitScoreCoin == eAwardType) {
                m_BenefitScoreCoin.Show();
            }
        }
    }
}
