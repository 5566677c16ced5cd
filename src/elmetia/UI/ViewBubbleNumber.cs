/*
 * Drives a pooled floating number that pops, drifts upward, fades and returns itself to the view
 * pool. StartShow resets alpha and lifetime, then starts a tween sequence and the ShowSelf
 * coroutine. ShowSelf counts the lifetime down in 0.2 s steps and releases the view through
 * ViewFactory once it reaches zero or below. Update fades the number while the remaining lifetime
 * lies between 0 and 0.5. The recycle type is kept in the GameObject's name.
 */
namespace ElmeTia.UI
{
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using DG.Tweening;
    using XLua;

    public class ViewBubbleNumber : SysaRix.EG_Unity.UI.UIViewUnit, SysaRix.EG_Unity.RecyclablePool.IRecyclerViewObject, SysaRix.EG_Unity.RecyclablePool.IRecyclerObject
    {
        
        public enum EColorType
        {
            MainUser,
            OtherUser,
        }
        
        public Vector3 ScaleA = new Vector3(1.3f, 1.3f, 1.0f);
        private float LiveTime = 1.0f;
        private float m_myLiveTime;
        private Vector3 m_moveOffset = new Vector3(0f, 0.8f, 0f);
        public ViewCustomNumber UINumber;

        #region IRecyclerViewObject接口实现
        public void SetRecycleType(string recycleType)
        {
            this.name = recycleType;
        }

        public string GetRecycleType()
        {
            return this.name;
        }

        public GameObject GetGameObject()
        {
            return this.gameObject;
        }

        public void CreateInPool()
        {
        }

        public void ReleaseInPool()
        {
        }

        public void Dispose()
        {
            GameObject.Destroy(this.gameObject);
        }
        #endregion

        private void Update()
        {
            if (this.m_myLiveTime > 0f && this.m_myLiveTime < 0.5f)
            {
                this.UINumber.AddAlpha(Time.deltaTime * -0.8f);
            }
        }

        public void StartShow()
        {
            this.UINumber.SetAlpha(1f);
            this.m_myLiveTime = this.LiveTime;
            // With LiveTime 1.0 the steps take 0.3 s to grow to ScaleA, 0.2 s to shrink back and
            // 0.5 s to rise by m_moveOffset, so the tween ends as the lifetime runs out.
            DOTween.Sequence().Append(this.transform.DOScale(ScaleA, 0.3f)).Append(this.transform.DOScale(Vector3.one, 0.2f)).Append(this.transform.DOMove(m_moveOffset + this.transform.position, LiveTime - 0.5f));
            StartCoroutine(ShowSelf());
        }

        public void SetNumber(long number, bool isShowAdd)
        {
            this.UINumber.SetNumber(number, isShowAdd);
        }

        private IEnumerator ShowSelf()
        {
            while (this.m_myLiveTime > 0f)
            {
                this.m_myLiveTime -= 0.2f;
                yield return new WaitForSeconds(0.2f);
            }
            SysaRix.EG_Unity.RecyclablePool.ViewFactory.ReleaseView(this);
        }
    }
}
