/*
 * A pooled effect like the mouse bomb, except that the caller of StartShow picks both the animator
 * state to play and how many seconds pass before it releases itself through
 * ViewFactory.ReleaseView.
 */
namespace ElmeTia
{
    using SysaRix.EG_Unity.RecyclablePool;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    public class FX_SimpleAnim : MonoBehaviour, IRecyclerViewObject, IRecyclerObject
    {
        public UnityEngine.Animator Animator;

        public void SetRecycleType(string recycleType)
        {
            this.name = recycleType;
        }

        public string GetRecycleType() => 
            this.name
   ;

        public GameObject GetGameObject() => 
            base.gameObject
   ;

        public void CreateInPool()
        {
        }

        public void ReleaseInPool()
        {
        }

        public void Dispose()
        {
            UnityEngine.Object.Destroy(base.gameObject);
        }

        public void StartShow(string animStr, float liveTime)
        {
            this.Animator.Play(animStr);
            // The coroutine belongs to this component, so deactivating the GameObject before
            // liveTime elapses stops it and the release never runs.
            base.StartCoroutine(this.WaitDisappear(liveTime));
        }

        private IEnumerator WaitDisappear(float time)
        {
            yield return new WaitForSeconds(time);
            ViewFactory.ReleaseView(this);
        }
    }
}
