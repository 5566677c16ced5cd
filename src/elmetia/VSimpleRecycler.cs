/*
 * A pooled view with no reset work that can release itself to ViewFactory after a delay.
 */
using SysaRix.EG_Unity.RecyclablePool;
using UnityEngine;
using System.Collections;

namespace ElmeTia
{
    public class VSimpleRecycler : MonoBehaviour, IRecyclerViewObject
    {
        #region interface of IRecyclerObject
        public void SetRecycleType(string recycleType)
        {
            name = recycleType;
        }

        public string GetRecycleType()
        {
            return name;
        }

        public GameObject GetGameObject()
        {
            return gameObject;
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
        #endregion

        public void WaitToReleaseView(float liveTime)
        {
            // Several calls start several timers, and each one will release the view.
            StartCoroutine(WaitDisappear(liveTime));
        }

        IEnumerator WaitDisappear(float liveTime)
        {
            yield return new WaitForSeconds(liveTime);

            ViewFactory.ReleaseView(this);
        }
    }
}
