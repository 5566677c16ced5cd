/*
 * A pooled effect that plays the mouse-bomb animator state named in the global config and, one
 * second later, hands itself back through ViewFactory.ReleaseView.
 */
namespace ElmeTia
{
    using SysaRix.EG_Unity.RecyclablePool;
    using ElmeTia.ClientServices;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    public class FX_MouseBomb : MonoBehaviour, IRecyclerViewObject, IRecyclerObject
    {
        public UnityEngine.Animator Animator;

        public void SetRecycleType(string recycleType)
        {
            // The recycle type lives in the GameObject's name, so GetRecycleType returns whatever
            // the name currently is; renaming the object changes the type it reports.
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

        public void StartShow()
        {
            this.Animator.Play(GlobalConfigDataManager.FXMouseBombAnimStr);
            base.StartCoroutine(this.WaitDisappear(1f));
        }

        private IEnumerator WaitDisappear(float time)
        {
            yield return new WaitForSeconds(time);
            ViewFactory.ReleaseView(this);
        }
    }
}
