/*
 * On each left-button release that is not over UI, casts a ray from the pointer's world point
 * along +Z, up to 100 units, against layer 11 only. A hit whose parent carries a VFarmHole
 * receives OnHoleClick. A miss leaves feed state and hides monster buttons.
 */
using SysaRix;
using ElmeTia.Module;
using UnityEngine;
using UnityEngine.EventSystems;

namespace ElmeTia.Farm {
    public class HMFarmMainPlayer : MonoBehaviour {
        FarmModule m_farmModule;

        void Start() {
            m_farmModule = Singleton<ModuleManager>.Instance.GetModule<FarmModule>();
        }
        void Update() {
            if (Input.GetMouseButtonUp(0)) {
                if (EventSystem.current.IsPointerOverGameObject()) {
                    return;
                }
                // A hit on layer 11 whose parent has no VFarmHole does nothing.
                if (Physics.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector3.forward, out RaycastHit hit, 100f, 1 << 11)) {
                    GameObject hole = hit.collider.gameObject;
                    VFarmHole vFarmHole = null;
                    if (null != hole.transform.parent) {
                        vFarmHole = hole.transform.parent.GetComponent<VFarmHole>();
                    }
                    if (null != vFarmHole) {
                        vFarmHole.OnHoleClick();
                    }
                }
                else {
                    m_farmModule.GameplayFarm.TryExitFeedMonster();

                    MessageCenterExtensions.PostTypeMessage("Farm.VFarmHole.DisShowMonsterBtns");
                }
            }
        }
    }
}
