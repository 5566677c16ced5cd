/*
 * Pooled hammer-hit effect. StartShow starts a coroutine that waits one second and then hands the
 * object back to ViewFactory. The recycle type is stored in the GameObject name, the pool create
 * and release hooks do nothing, and Dispose destroys the GameObject.
 */
using System.Collections;
using SysaRix.EG_Unity;
using SysaRix.EG_Unity.RecyclablePool;
using UnityEngine;

namespace ElmeTia
{
    public class FX_HammerHit : MonoBehaviour, IRecyclerViewObject
    {
        public Animation Animation;
        
        public void SetRecycleType(string recycleType)
        {
            base.name = recycleType;
        }

        public string GetRecycleType()
        {
            return base.name;
        }

        public GameObject GetGameObject()
        {
            return base.gameObject;
        }

        public void CreateInPool()
        {
        }

        public void ReleaseInPool()
        {
        }

        public void Dispose()
        {
            Destroy(gameObject);
        }

        public void StartShow()
        {
            // The one-second lifetime is fixed here, unlike the catch effect, which reads
            // FXCatchLiveTime from config.
            StartCoroutine(WaitDisappear(1));
        }

        private IEnumerator WaitDisappear(float time)
        {
            yield return new WaitForSeconds(time);

            ViewFactory.ReleaseView(this);
        }
    }
}
