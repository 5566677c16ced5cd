/*
 * Shows a popup over a farm hole with its monster's weight progress and a sell button.
 * ShowToTarget looks up the hole's monster and its definition in FarmModule, places the popup near
 * the hole in UI camera space and fills the bar. Selling is handed to the hole, after which the
 * popup hides.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;
using ElmeTia.Farm;
using ElmeTia.Module;
using ElmeTia.Utils;
using loginServer.farm.s2c;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace ElmeTia.UI {
    public class ViewMonsterCommand : UIViewUnit {
        public Button UIBtnSell;
        public Image ImageWeightProgress;
        public TextMeshProUGUI TMTextWeightProgress;

        /// <summary>
        /// Offset added after converting to UI camera space, which places the popup up and to the
        /// right of the hole.
        /// </summary>
        Vector3 m_showOffset = new Vector3(0.75f, 0.8f, 0);

        VFarmHole m_vFarmHole;
        UserMonster m_userMonster;
        Monster m_monster;

        private void Awake() {
            UIBtnSell.onClick.AddListener(OnBtnSell);
        }

        public void ShowToTarget(VFarmHole vFarmHole) {
            if (null == vFarmHole) {
                return;
            }
            m_vFarmHole = vFarmHole;
            // The hole's PathID keys the player's monster, and that monster's monsterID keys its
            // definition, which holds maxWeight.
            m_userMonster = Singleton<ModuleManager>.Instance.GetModule<FarmModule>().GetUserMonsterByHoleID(m_vFarmHole.PathID);
            m_monster = Singleton<ModuleManager>.Instance.GetModule<FarmModule>().GetFarmMonsterByMonsterID(m_userMonster.monsterID);
            // Converts the hole's world position to a UI camera world position so the popup
            // follows it on screen.
            transform.position = UGUIUtils.MainWorldPosToUICamWorldPos(m_vFarmHole.transform.position) + m_showOffset;

            SetWeightBar(m_userMonster.weight, m_monster.maxWeight);

            gameObject.SetActive(true);
        }

        private void SetWeightBar(int curW, int maxW) {
            TMTextWeightProgress.text = string.Format("{0}/{1}", curW, maxW);
            // The fill is curW/maxW as a float. For example, 30/120 gives 0.25.
            ImageWeightProgress.fillAmount = (float)curW / maxW;
        }

        /// <summary>
        /// Does nothing if ShowToTarget has never received a hole.
        /// </summary>
        private void OnBtnSell() {
            if (null == m_vFarmHole) {
                return;
            }
            m_vFarmHole.OnSellMonster();
            gameObject.SetActive(false);
        }

    }
}
