/*
 * A pooled monster view that rises from a hole, stays hittable for a while, then sinks and
 * releases itself, driven by a state machine stepped in FixedUpdate. Run places it under the hole,
 * works out hold and live durations, stamps the start time and enters WaitOut; from there it moves
 * WaitOut, Outing, Normal, BackHole, RunAway. Every deadline is the start stamp plus offsets,
 * compared with time since app startup. StartDead and ForceDisappear cut the cycle short from
 * outside. ReleaseMonster reports MonsterID and PathID to listeners, clears them and hands the
 * view back to ViewFactory.
 */
using SysaRix;
using SysaRix.EG_Core.Utils;
using SysaRix.EG_Unity.RecyclablePool;
using ElmeTia.ClientServices;
using ElmeTia.ConfigData;
using DG.Tweening;
using UnityEngine;

namespace ElmeTia
{
    public class VMonster : MonoBehaviour, IRecyclerViewObject
    {
        protected enum EMonsterStateType
        {
            UnActive = 0,

            WaitOut,
            Outing,
            Normal,
            BackHole,
            RunAway,

            Dead,

            FoeverIdle,
        }

        public EGMessageEvent<int, int> OnMonsterReleaseEvent = new EGMessageEvent<int, int>();
        public int MonsterKindID;
        public int MonsterID;
        public int PathID;
        /// <summary>
        /// Whole seconds already spent before Run; when positive they are taken off the hold time,
        /// and -1 from the pool hooks means none.
        /// </summary>
        public int usedTimeS;
        /// <summary>
        /// When not -1 it replaces liveTime in InitRealTime.
        /// </summary>
        public int ForceLiveTime;

        /// <summary>
        /// Milliseconds; InitRealTime divides by 1000.
        /// </summary>
        public int holdTime;

        /// <summary>
        /// Total seconds from Run until the BackHole deadline, hold and the 0.3 s sink window
        /// included.
        /// </summary>
        public int liveTime;

        public MonsterConfigData MonsterConfigData;

        /// <summary>
        /// Set true only while in Normal, so it marks the window in which the monster is out of its
        /// hole.
        /// </summary>
        public bool IsAlive;

        [SerializeField]
        protected EMonsterStateType m_monsterState;

        /// <summary>
        /// Time since startup when Run was called; every state deadline is an offset from it.
        /// </summary>
        [SerializeField]
        protected double m_monsterRunTimeStamp;

        protected float m_realHoldTimeS;
        protected float m_realLiveTimeS;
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
            OnMonsterReleaseEvent.Clear();
            usedTimeS = -1;
            ForceLiveTime = -1;
            IsAlive = false;
            m_monsterState = EMonsterStateType.UnActive;

            // Resets the tint of a subclass to its default before reuse.
            DressColor(0);
        }

        public void ReleaseInPool()
        {
            usedTimeS = -1;
            ForceLiveTime = -1;
            IsAlive = false;
            m_monsterState = EMonsterStateType.UnActive;
        }

        public void Dispose()
        {
            Destroy(gameObject);
        }
        #endregion

        public float ScaleV = 1;
        protected Transform m_transform;
        protected virtual void FixedUpdate()
        {
            // FoeverIdle has no branch below, so a monster in that state stays where it is and
            // never releases itself.
            if (EMonsterStateType.UnActive == m_monsterState)
            {
                return;
            }

            if (EMonsterStateType.RunAway == m_monsterState)
            {
                RunState_RunAway();
            }
            else if (EMonsterStateType.WaitOut == m_monsterState)
            {
                RunState_WaitOut();
            }
            else if (EMonsterStateType.Outing == m_monsterState)
            {
                RunState_Outing();
            }
            else if (EMonsterStateType.Normal == m_monsterState)
            {
                RunState_Normal();
            }
            else if (EMonsterStateType.BackHole == m_monsterState)
            {
                RunState_BackHole();
            }
            else if (EMonsterStateType.Dead == m_monsterState)
            {
                RunState_Dead();
            }
        }

        protected virtual void RunState_WaitOut()
        {
            // WaitOut ends at stamp plus hold time.
            if (TimeUtils.GetTimeSinceAppStartUp() >= (m_monsterRunTimeStamp + m_realHoldTimeS))
            {
                m_monsterState = EMonsterStateType.Outing;

                AudioManager.Instance.PlaySoundEffect(AudioManager.Instance.MouseOutSound);
            }
        }

        protected virtual void RunState_Outing()
        {
            // Rising is capped at 0.5 s after the hold. If that cap is reached first, the monster
            // snaps to its final height.
            if (TimeUtils.GetTimeSinceAppStartUp() >= (m_monsterRunTimeStamp + m_realHoldTimeS + 0.5))
            {
                m_monsterState = EMonsterStateType.Normal;

                // Final height is the under-hole y plus the rise distance scaled by ScaleV; with
                // under-hole y -1, HoleOutOffset y 0.5 and ScaleV 2 it is -1 + 1.5 * 2 = 2.
                m_transform.localPosition = new Vector3(MonsterConfigData.HoleOutOffset.x, (MonsterConfigData.HoleOutOffset.y - GlobalConfigDataManager.Instance.MonsterUnderHoleOffset.y) * ScaleV + GlobalConfigDataManager.Instance.MonsterUnderHoleOffset.y, MonsterConfigData.HoleOutOffset.z);
            }
            else
            {
                if (m_transform.localPosition.y >= (((MonsterConfigData.HoleOutOffset.y - GlobalConfigDataManager.Instance.MonsterUnderHoleOffset.y) * ScaleV + GlobalConfigDataManager.Instance.MonsterUnderHoleOffset.y)))
                {
                    m_monsterState = EMonsterStateType.Normal;
                    m_transform.localPosition = new Vector3(MonsterConfigData.HoleOutOffset.x, (MonsterConfigData.HoleOutOffset.y - GlobalConfigDataManager.Instance.MonsterUnderHoleOffset.y) * ScaleV + GlobalConfigDataManager.Instance.MonsterUnderHoleOffset.y, MonsterConfigData.HoleOutOffset.z);
                }
                else
                {
                    // Moves up by speed times the fixed step each physics tick.
                    m_transform.Translate(0, GlobalConfigDataManager.Instance.DefaultMonsterMoveSpeed * Time.fixedDeltaTime, 0);
                }
            }
        }

        protected virtual void RunState_Normal()
        {
            IsAlive = true;
            // Normal ends at stamp + hold + live.
            if (TimeUtils.GetTimeSinceAppStartUp() >= (m_monsterRunTimeStamp + m_realHoldTimeS + m_realLiveTimeS))
            {
                m_monsterState = EMonsterStateType.BackHole;

                AudioManager.Instance.PlaySoundEffect(AudioManager.Instance.MouseInSound);
            }
        }

        protected virtual void RunState_BackHole()
        {
            IsAlive = false;
            // The 0.3 s sink cap matches the 0.3 InitRealTime subtracts, so this deadline lands at
            // stamp + liveTime.
            if (TimeUtils.GetTimeSinceAppStartUp() >= (m_monsterRunTimeStamp + m_realHoldTimeS + m_realLiveTimeS + 0.3f))
            {
                m_monsterState = EMonsterStateType.RunAway;
            }
            else
            {
                // Reaching the under-hole height ends sinking early.
                if (m_transform.localPosition.y <= GlobalConfigDataManager.Instance.MonsterUnderHoleOffset.y)
                {
                    m_monsterState = EMonsterStateType.RunAway;
                }
                else
                {
                    m_transform.Translate(0, -GlobalConfigDataManager.Instance.DefaultMonsterMoveSpeed * Time.fixedDeltaTime, 0);
                }
            }
        }

        protected virtual void RunState_RunAway()
        {
            // Setting UnActive first stops FixedUpdate from stepping a released view.
            m_monsterState = EMonsterStateType.UnActive;
            IsAlive = false;
            ReleaseMonster();
        }

        protected virtual void RunState_Dead()
        {
            IsAlive = false;
            // Runs on the first physics tick after StartDead, so the dead state lasts one tick.
            ReleaseMonster();
        }

        public virtual void Run(float otherWaitTime = -1f, bool isIgnoreHoldTime = false)
        {
            // Scale and start position are set before the timestamp, and the state is switched
            // last, so FixedUpdate never sees WaitOut with stale data.
            transform.localScale = Vector3.one * ScaleV;

            transform.localPosition = GlobalConfigDataManager.Instance.MonsterUnderHoleOffset;

            InitRealTime(otherWaitTime, isIgnoreHoldTime);

            // Cached for Outing and BackHole, which only run after this point.
            m_transform = transform;

            m_monsterRunTimeStamp = TimeUtils.GetTimeSinceAppStartUp();

            m_monsterState = EMonsterStateType.WaitOut;
        }

        public virtual void DressColor(int typeN)
        {

        }

        public virtual void Damage()
        {
        }

        public bool IsNotBack()
        {
            // True for WaitOut, Outing, Normal, BackHole and FoeverIdle.
            if (EMonsterStateType.RunAway != m_monsterState && EMonsterStateType.Dead != m_monsterState && EMonsterStateType.UnActive != m_monsterState)
            {
                return true;
            }

            return false;
        }

        public virtual void SetFoeverIdleState()
        {
            m_monsterState = EMonsterStateType.FoeverIdle;
        }

        public virtual void StartDead()
        {
            m_monsterState = EMonsterStateType.Dead;
            IsAlive = false;

            SpawnABomb(transform.position + GlobalConfigDataManager.FXMouseBombOffset);
        }

        public virtual void ForceDisappear()
        {
            // In WaitOut the monster is still at under-hole height, so BackHole moves it to
            // RunAway on the next tick.
            if (EMonsterStateType.RunAway != m_monsterState && EMonsterStateType.Dead != m_monsterState)
            {
                m_monsterState = EMonsterStateType.BackHole;
            }
        }

        /// <summary>
        /// With holdTime 1500, usedTimeS 1 and liveTime 5: hold = 1.5 - 1 = 0.5 s and live = 5 -
        /// 0.3 - 0.5 = 4.2 s.
        /// </summary>
        void InitRealTime(float otherWaitTime = -1f, bool isIgnoreHoldTime = false)
        {
            float holdTimeS = holdTime / 1000f;

            if (isIgnoreHoldTime)
            {
                holdTimeS = 0;
            }
            

            // A positive usedTimeS takes priority, and otherWaitTime is then ignored.
            if (0 < usedTimeS)
            {
                if (usedTimeS >= holdTimeS)
                {
                    m_realHoldTimeS = 0;
                }
                else
                {
                    m_realHoldTimeS = holdTimeS - usedTimeS;

                    m_realHoldTimeS = m_realHoldTimeS > 0 ? m_realHoldTimeS : 0;
                }
            }
            else if (0 < otherWaitTime)
            {
                m_realHoldTimeS = holdTimeS + otherWaitTime;
            }
            else
            {
                m_realHoldTimeS = holdTimeS;
            }

            if (-1 != ForceLiveTime)
            {
	            // Taking off hold and the sink window makes the whole cycle fit into ForceLiveTime
	            // seconds.
	            m_realLiveTimeS = ForceLiveTime - 0.3f - m_realHoldTimeS;
            }
            else
            {
            	m_realLiveTimeS = liveTime - 0.3f - m_realHoldTimeS;
            }
        }

        protected void ReleaseMonster()
        {
            m_monsterState = EMonsterStateType.UnActive;

            OnMonsterReleaseEvent.Invoke(MonsterID, PathID);
            // Clearing right after the invoke stops these listeners from firing again when the
            // pooled view is reused.
            OnMonsterReleaseEvent.Clear();

            ViewFactory.ReleaseView(this);
        }

        protected void SpawnABomb(Vector3 worldPos)
        {
            var fxGo = ViewFactory.InstanceView(GlobalConfigDataManager.FXMouseBombResPath, GlobalConfigDataManager.FXMouseBombResPath);
            if (null == fxGo)
            {
                return;
            }

            // z is fixed at -5 whatever depth the given position had.
            fxGo.transform.position = new Vector3(worldPos.x, worldPos.y, -5);
            fxGo.GetComponent<FX_MouseBomb>().StartShow();
        }
    }
}
