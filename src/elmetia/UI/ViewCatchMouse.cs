/*
 * A pooled score popup that also hosts a monster view. SetUIMonster asks ViewFactoryHelpManager
 * for a monster instance by kind ID and parents it under UIMonsterParentT. When the popup goes
 * back to the pool, ReleaseInPool releases that child as well and clears the reference, so each
 * reuse starts without a monster. Score, multiplier text and scale are set through separate
 * setters.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using SysaRix.EG_Unity.UI;
using SysaRix;
using SysaRix.EG_Unity.RecyclablePool;
using SysaRix.EG_Core.Utils;
using ElmeTia.Utils;
using ElmeTia.ConfigData;
using ElmeTia.ClientServices;

namespace ElmeTia.UI
{
    /// <summary>
    /// 猎物得分动画
    /// </summary>
    public class ViewCatchMouse : UIViewUnit, IRecyclerViewObject
    {
        public Transform SelfT;
        public ViewCustomNumber UINumber;
        public TextMeshProUGUI TextMultNum;
        public Transform UIMonsterParentT;

        /// <summary>
        /// Serialized so the current child monster shows in the Inspector; both pool callbacks
        /// reset it to null.
        /// </summary>
        [SerializeField]
        //此为加载出来的 UIMonster
        private GameObject UIMonsterGO;


        #region VIRTUAL METHOD
        //此为虚对象池中的方法===============================================================================================
        //设置该广播UGUI对象的类型
        public void SetRecycleType(string recycleType) {
            this.name = recycleType;
        }

        //该UGUI对象,类型标签
        public string GetRecycleType() {
            return this.name;
        }

        //返回该UGUI对象本身
        public GameObject GetGameObject() {
            return this.gameObject;
        }

        //创建该UGUI
        public void CreateInPool() {
            UIMonsterGO = null;
        }

        //释放该UGUI
        public void ReleaseInPool() {
            if (null != UIMonsterGO) {
                // The child is released through its IRecyclerViewObject component, so the factory
                // can return it to its own pool.
                ViewFactory.ReleaseView(UIMonsterGO.GetComponent<IRecyclerViewObject>());
                UIMonsterGO = null;
            }
        }

        //销毁该UGUI
        public void Dispose() {
            GameObject.Destroy(this.gameObject);
        }
        #endregion

        public void SetUIMonster(int monsterKindID) {
            // A null result leaves UIMonsterGO null and nothing is parented.
            UIMonsterGO = Singleton<ViewFactoryHelpManager>.Instance.GetUIMonsterInstanceView(monsterKindID);
            if (null != UIMonsterGO) {
                // SetParent with false keeps the child's local values, then scale is forced to one
                // so the monster fits the parent slot.
                UIMonsterGO.transform.SetParent(UIMonsterParentT, false);
                UIMonsterGO.transform.localScale = Vector3.one;
            }
        }

        public void SetScale(Vector3 scaleV) {
            this.SelfT.localScale = scaleV;
        }

        public void SetScoreNumber(long number) {
            UINumber.SetNumber(number, false);
        }

        public void SetMultNum(long multNum) {
            // Formatting of the multiplier text is left to GameUtils.MultNum2UITextStr.
            TextMultNum.text = GameUtils.MultNum2UITextStr(multNum);
        }
    }
}
