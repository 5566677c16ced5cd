/*
 * Keeps a farm monster's ID on its GameObject for other code to read and set.
 */
using UnityEngine;

namespace ElmeTia.Farm {
    public class MonoFarmMonsterData : MonoBehaviour {

        int m_farmMonsterID;
        public int FarmMonsterID{
            get {
                return m_farmMonsterID;
            }
            set {
                m_farmMonsterID = value;
            }
        }

        public void ColorFilterCanFeed() {

        }
    }
}
