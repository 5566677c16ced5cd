/*
 * A pooled coin pickup effect driven from Update as a small state machine. StartAnim records a
 * start time and a peak height, then the coin rises, drops back a little, spins in place through
 * its sprite frames, and flies in world space to the target before releasing itself via
 * ViewFactory. Phase deadlines are cumulative offsets from m_startTimeStamp read from
 * TimeUtils.GetTimeSinceAppStartUp, while movement uses Time.deltaTime. Sprite cycling is separate
 * from the states and runs whenever m_isAnim is set.
 */
namespace ElmeTia
{
    using SysaRix.EG_Core.Utils;
    using SysaRix.EG_Unity.RecyclablePool;
    using ElmeTia.ClientServices;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class VAnimCoin : MonoBehaviour, IRecyclerViewObject, IRecyclerObject
    {
        /// <summary>
        /// Seconds between sprite frames; 0.05 gives roughly twenty frame changes per second, a
        /// little fewer because of how Update counts.
        /// </summary>
        private float m_animIntervalTime = 0.05f;
        [SerializeField]
        private double m_lastAnimTime = -1.0;
        private double m_startTimeStamp = -1.0;
        /// <summary>
        /// Raise climbs at RaiseSpeed toward start y plus RaiseOffsetY for at most RaiseTime; 6
        /// units/s for 0.3 s could cover 1.8, so the coin normally stops at the 1.2 offset after
        /// about 0.2 s.
        /// </summary>
        private float RaiseOffsetY = 1.2f;
        private float RaiseTime = 0.3f;
        private float RaiseSpeed = 6f;
        /// <summary>
        /// RaiseBack drops 0.2 below the peak within 0.1 s; at the same 6 units/s this takes about
        /// 0.033 s.
        /// </summary>
        private float RaiseBackOffsetY = 0.2f;
        private float RaiseBackTime = 0.1f;
        private float RotatingTime = 0.31f;
        private float FlySpeed = 12f;
        public List<Sprite> AnimCoinSprites;
        public SpriteRenderer CoinImage;
        private int m_curACIndex;
        [SerializeField]
        private bool m_isAnim;
        [SerializeField]
        private EStateType m_state;
        private Transform m_transform;
        private Vector2 m_targetPos;
        private bool m_isPlayGetSound;
        private float RaiseTargetY;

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
            this.m_isAnim = false;
            this.SetCurACIndex(0);
        }

        public void ReleaseInPool()
        {
            this.m_isAnim = false;
        }

        public void Dispose()
        {
            UnityEngine.Object.Destroy(base.gameObject);
        }

        private void Update()
        {
            // The timer grows until it reaches the interval; the frame that advances the sprite
            // resets it without adding deltaTime, so each step lasts slightly longer than
            // m_animIntervalTime.
            if (this.m_isAnim && (this.m_lastAnimTime >= this.m_animIntervalTime))
            {
                this.m_lastAnimTime = 0.0;
                // Frames wrap around the list; an empty AnimCoinSprites makes this modulo throw.
                this.m_curACIndex = (this.m_curACIndex + 1) % this.AnimCoinSprites.Count;
                this.CoinImage.sprite = this.AnimCoinSprites[this.m_curACIndex];
            }
            else
            {
                this.m_lastAnimTime += Time.deltaTime;
            }
            if (this.m_state == EStateType.UnActive)
            {
                return;
            }
            if (EStateType.Raise == this.m_state)
            {
                this.RunState_Raise();
            }
            else if (EStateType.RaiseBack == this.m_state)
            {
                this.RunState_RaiseBack();
            }
            else if (EStateType.Rotating == this.m_state)
            {
                this.RunState_Rotating();
            }
            else if (EStateType.FlyToTarget == this.m_state)
            {
                this.RunState_FlyToTarget();
            }
        }

        protected void RunState_Raise()
        {
            // Deadline is start plus RaiseTime; whichever comes first, reaching RaiseTargetY or
            // the deadline, moves the coin to RaiseBack.
            if (TimeUtils.GetTimeSinceAppStartUp() < (this.m_startTimeStamp + this.RaiseTime))
            {
                if (this.m_transform.localPosition.y >= this.RaiseTargetY)
                {
                    this.m_state = EStateType.RaiseBack;
                }
                else
                {
                    this.m_transform.Translate(0f, this.RaiseSpeed * Time.deltaTime, 0f);
                }
            }
            else
            {
                this.m_state = EStateType.RaiseBack;
            }
        }

        protected void RunState_RaiseBack()
        {
            if (TimeUtils.GetTimeSinceAppStartUp() < ((this.m_startTimeStamp + this.RaiseTime) + this.RaiseBackTime))
            {
                // Settle point is the peak minus RaiseBackOffsetY, e.g. start y 0 gives peak 1.2
                // and settle point 1.0; zeroing m_lastAnimTime makes the first spin frame wait a
                // full interval.
                if (this.m_transform.localPosition.y <= (this.RaiseTargetY - this.RaiseBackOffsetY))
                {
                    this.m_state = EStateType.Rotating;
                    this.m_lastAnimTime = 0.0;
                }
                else
                {
                    this.m_transform.Translate(0f, -this.RaiseSpeed * Time.deltaTime, 0f);
                }
            }
            else
            {
                this.m_state = EStateType.Rotating;
                this.m_lastAnimTime = 0.0;
            }
        }

        protected void RunState_Rotating()
        {
            // Spin lasts until start + 0.3 + 0.1 + 0.31 = 0.71 s; the coin does not move here,
            // only sprite cycling is switched on.
            if (TimeUtils.GetTimeSinceAppStartUp() < (((this.m_startTimeStamp + this.RaiseTime) + this.RaiseBackTime) + this.RotatingTime))
            {
                this.m_isAnim = true;
            }
            else
            {
                this.m_state = EStateType.FlyToTarget;
                // The sound plays once, at the switch into FlyToTarget, and only if StartAnim was
                // asked for it.
                if (this.m_isPlayGetSound)
                {
                    AudioManager.Instance.PlaySoundEffect(AudioManager.Instance.SmallMGetCoins);
                }
            }
        }

        protected void RunState_FlyToTarget()
        {
            // Flight ends within 0.4 units of the target; a step toward it can only jump past that
            // band if it exceeds 0.8 units, while 12 units/s at 60 fps is 0.2 per frame.
            if (0.4f < Vector2.Distance(this.m_transform.position, this.m_targetPos))
            {
                this.m_isAnim = true;
                Transform selfTransform = this.m_transform;
                // Only x and y steer the move; the z of the position is left as it was.
                selfTransform.Translate((Vector3) ((this.m_targetPos - new Vector2(this.m_transform.position.x, this.m_transform.position.y)).normalized * this.FlySpeed * Time.deltaTime), Space.World);
            }
            else
            {
                this.m_state = EStateType.UnActive;
                this.m_isAnim = false;
                ViewFactory.ReleaseView(this);
            }
        }

        public void StartAnim(Vector3 targetPos, bool isPlayGetSound)
        {
            this.SetCurACIndex(0);
            // The Vector3 argument is narrowed to Vector2 here, so its z is dropped.
            this.m_targetPos = targetPos;
            this.m_transform = base.transform;
            this.m_startTimeStamp = TimeUtils.GetTimeSinceAppStartUp();
            // The peak is measured in local space, while the flight later compares against the
            // world position.
            this.RaiseTargetY = this.m_transform.localPosition.y + this.RaiseOffsetY;
            this.m_state = EStateType.Raise;
            this.m_isPlayGetSound = isPlayGetSound;
        }

        public void SetCurACIndex(int index)
        {
            // The index is reduced modulo the sprite count, so any non-negative value maps to a
            // valid frame.
            this.m_curACIndex = index % this.AnimCoinSprites.Count;
            this.CoinImage.sprite = this.AnimCoinSprites[this.m_curACIndex];
        }

        /// <summary>
        /// UnActive is the default value, so a coin that StartAnim has not yet started skips all
        /// movement in Update.
        /// </summary>
        protected enum EStateType
        {
            UnActive,
            Raise,
            RaiseBack,
            Rotating,
            FlyToTarget
        }
    }
}
