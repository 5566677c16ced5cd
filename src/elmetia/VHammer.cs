/*
 * A pooled hammer view plays a hit animation and sound, waits the length of that clip, then raises
 * OnHammerOverEvent with MonsterID and returns itself to the pool through ViewFactory. The pool
 * hooks give a new instance an empty event and clear listeners on release, so a reused hammer
 * starts with no subscribers. InitView picks scale and tint by whether the hammer belongs to the
 * main player.
 */
using SysaRix;
using SysaRix.EG_Core.Utils;
using SysaRix.EG_Unity.RecyclablePool;
using ElmeTia.ClientServices;
using UnityEngine;
using System.Collections;

namespace ElmeTia
{
    public class VHammer : MonoBehaviour, IRecyclerViewObject
    {
        /// <summary>
        /// Listeners receive MonsterID once the hit animation has finished.
        /// </summary>
        public EGMessageEvent<int> OnHammerOverEvent = new EGMessageEvent<int>();
        public int HammerKindID;
        public Animation Animation;

        public int MonsterID;
        /// <summary>
        /// Seconds of the HammerHit clip, read in StartHit and used as the delay before finishing.
        /// </summary>
        float HitTime;

        /// <summary>
        /// Kept so a repeated StartHit can cancel the pending finish.
        /// </summary>
        Coroutine Coroutine_Hit;

        #region interface of IRecyclerObject
        public void SetRecycleType(string recycleType)
        {
            // The pool key is stored as the GameObject name, and GetRecycleType reads it back.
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
            OnHammerOverEvent = new EGMessageEvent<int>();
        }

        public void ReleaseInPool()
        {
            // Clearing here stops a hammer taken again from the pool from calling its previous
            // user's callbacks.
            OnHammerOverEvent.Clear();
        }

        public void Dispose()
        {
            Destroy(gameObject);
        }
        #endregion

        public void InitView(bool isMainplayer)
        {
            if (isMainplayer)
            {
                transform.localScale = Singleton<GlobalConfigDataManager>.Instance.MainPlayerHammerScale;

                // The child named "Image" carries the sprite whose tint marks whose hammer this
                // is.
                transform.Find("Image").GetComponent<SpriteRenderer>().color = GlobalConfigDataManager.MainplayerHammerColor;
            }
            else
            {
                transform.localScale = Vector3.one;

                transform.Find("Image").GetComponent<SpriteRenderer>().color = GlobalConfigDataManager.OtherHammerColor;
            }
        }

        public void StartHit()
        {
            HitTime = Animation.GetClip("HammerHit").length;
            Animation.Play("HammerHit");
            AudioManager.Instance.PlaySoundEffect(AudioManager.Instance.HammerHit);

            // Cancelling the earlier wait means only one timer fires the event and releases the
            // view, counted from the latest hit.
            if (null != Coroutine_Hit)
            {
                StopCoroutine(Coroutine_Hit);
            }

            Coroutine_Hit = StartCoroutine(Hit());
        }

        IEnumerator Hit()
        {
            yield return new WaitForSeconds(HitTime);    
            
            // MonsterID is read now, not when StartHit ran, so a value set in between is the one
            // reported.
            OnHammerOverEvent.Invoke(MonsterID);

            ViewFactory.ReleaseView(this);
        }

        void ShowHitFX()
        {
        }

        void SpawnAHitFX(Vector3 worldPos)
        {
            var fxGo = ViewFactory.InstanceView("FX/Prefab/FX_HammerHit", "FX/Prefab/FX_HammerHit");
            if (null == fxGo)
            {
                return;
            }

            fxGo.transform.position = new Vector3(worldPos.x, worldPos.y, -5);
            fxGo.GetComponent<FX_SimpleAnim>().StartShow("HammerHitFX", 0.9f);
        }
    }
}
