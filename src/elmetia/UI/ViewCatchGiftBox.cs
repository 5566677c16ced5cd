/*
 * A pooled score popup. StartShow sets an initial scale, grows to a larger one and settles back to
 * normal with a DOTween sequence, then starts a coroutine that releases the popup to the view
 * factory after a configured lifetime. SetNumber and SetScale set the shown value and the scale of
 * SelfT. Pool callbacks keep the recycle type in the GameObject name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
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
    /// 点击猎物的得分动画
    /// </summary>
    public class ViewCatchGiftBox : UIViewUnit, IRecyclerViewObject
    {
        public Transform SelfT;
        public ViewCustomNumber UINumber;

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
        }

        //释放该UGUI
        public void ReleaseInPool() {

        }

        //销毁该UGUI
        public void Dispose() {
            GameObject.Destroy(this.gameObject);
        }

        //---------------------------------------------------------
        /// <summary>
        /// 开始显示
        /// </summary>
        public void StartShow() {

            Sequence sequence = DOTween.Sequence();
            //播放大小动画 瞬间变大 再缩放回原大小
            transform.localScale = UIConfig.VOpenInitScale;
            sequence.Append(transform.DOScale(UIConfig.VOpenScaleA, 0.15f));
            sequence.Append(transform.DOScale(Vector3.one, 0.07f));

            // The coroutine runs on this component, so Unity stops it if the object is deactivated
            // before the wait ends.
            StartCoroutine(WaitDisappear());

        }

        public void SetScale(Vector3 scaleV) {
            this.SelfT.localScale = scaleV;
        }

        public void SetNumber(long number) {
            UINumber.SetNumber(number, false);
        }

        private IEnumerator WaitDisappear()
        {
            // The wait length is read from GlobalConfigDataManager.FXCatchLiveTime each time, in
            // the seconds that WaitForSeconds expects.
            yield return new WaitForSeconds(GlobalConfigDataManager.FXCatchLiveTime);
            ViewFactory.ReleaseView(this);
        }
        #endregion

    }

}
