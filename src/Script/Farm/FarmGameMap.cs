/*
 * Drives the farm map's holes, where a hole ID maps 1-based onto the Holes list, so hole 1 is
 * Holes[0], and each call acts on that transform's VFarmHole component. Init resets every hole to
 * WaitDig with no monster, then opens the listed holes and places the monsters, so holes left from
 * an earlier farm do not carry over. IDs outside 1..Holes.Count are ignored, and GetHolePosByID
 * returns Vector3.zero for them.
 */
using System.Collections.Generic;
using SysaRix;
using ElmeTia.ClientServices;
using loginServer.farm.s2c;
using UnityEngine;

namespace ElmeTia.Farm {
    public class FarmGameMap : MonoBehaviour {
        public List<Transform> Holes;

        int m_curShowBtnsHoleID;
        public int CurShowBtnsHoleID {
            get {
                return m_curShowBtnsHoleID;
            }
        }

        /// <summary>
        /// With three holes and openedHoles [1, 3], Holes[0] and Holes[2] become Empty and Holes[1]
        /// stays WaitDig; monsters are placed only after this.
        /// </summary>
        public void Init(List<int> openedHoles, List<UserMonster> userMonsters) {
            WaitDigAllHole();
            for (int n = 0; n < openedHoles.Count; n++) {
                int holeID = openedHoles[n];
                // Both ends are checked, so 0, negative or too-large IDs are skipped instead of
                // indexing out of range.
                if (1 <= holeID && Holes.Count >= holeID) {
                    Holes[holeID - 1].GetComponent<VFarmHole>().SwitchState(VFarmHole.EHoleState.Empty);
                }
            }
            for (int n = 0; n < userMonsters.Count; n++) {
                AddMonster(userMonsters[n]);
            }
        }

        public void DigNewHoles(List<int> openedHoles) {
            for (int n = 0; n < openedHoles.Count; n++) {
                int holeID = openedHoles[n];
                if (1 <= holeID && Holes.Count >= holeID) {
                    Holes[holeID - 1].GetComponent<VFarmHole>().DigHole();
                }
            }
        }

        public void AddMonster(UserMonster userMonster) {
            int holeID = userMonster.holeID;
            if (1 > holeID || Holes.Count < holeID) {
                return;
            }
            // The hole receives a kind ID, which the global farm config looks up from the
            // monster's ID.
            Holes[holeID - 1].GetComponent<VFarmHole>().AddMonster(Singleton<GlobalConfigDataManager>.Instance.FarmGameConfig.GetMonsterKindIDByID(userMonster.monsterID), userMonster.holeID);
        }

        public void RemoveMonster(int monsterID, int holeID) {
            if (1 > holeID || Holes.Count < holeID) {
                return;
            }
            Holes[holeID - 1].GetComponent<VFarmHole>().ClearMonster();
        }

        /// <summary>
        /// Each hole is cleared of its monster before it switches state.
        /// </summary>
        public void WaitDigAllHole() {
            for (int n = 0; n < Holes.Count; n++) {
                Holes[n].GetComponent<VFarmHole>().ClearMonster();
                Holes[n].GetComponent<VFarmHole>().SwitchState(VFarmHole.EHoleState.WaitDig);
            }
        }

        public void ClearAllMonster() {
            for (int n = 0; n < Holes.Count; n++) {
                Holes[n].GetComponent<VFarmHole>().ClearMonster();
            }
        }

        /// <summary>
        /// Any monster buttons on show are hidden first, then every hole recolours for feeding.
        /// </summary>
        public void HighLightFilterMonstersWithWeight() {
            MessageCenterExtensions.PostTypeMessage("Farm.VFarmHole.DisShowMonsterBtns");
            for (int n = 0; n < Holes.Count; n++) {
                Holes[n].GetComponent<VFarmHole>().ColorFilterFeedMonster();
            }
        }

        public void CloseHighLightFilterMonsters() {
            MessageCenterExtensions.PostTypeMessage("Farm.VFarmHole.DisShowMonsterBtns");
            for (int n = 0; n < Holes.Count; n++) {
                Holes[n].GetComponent<VFarmHole>().NormalColorMonster();
            }
        }

        /// <summary>
        /// An ID that is out of range gives the origin rather than an exception.
        /// </summary>
        public Vector3 GetHolePosByID(int holeID) {
            if (1 > holeID || Holes.Count < holeID) {
                return Vector3.zero;
            }
            return Holes[holeID - 1].transform.position;
        }
    }
}
