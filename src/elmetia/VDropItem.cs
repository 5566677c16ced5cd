/*
 * A pooled item pickup effect. Run sets the sprite from the bag item config by ID, then Update
 * drives it up 0.8 units, holds it, and flies it to a world target before handing it back via
 * ViewFactory.ReleaseView. Both pool hooks reset the state to UnActive, so a pooled item stays
 * still until Run is called again.
 */
namespace ElmeTia
{
    using SysaRix;
    using SysaRix.EG_Core.Utils;
    using SysaRix.EG_Unity.RecyclablePool;
    using ElmeTia.ClientServices;
    using System;
    using UnityEngine;

    public class VDropItem : MonoBehaviour, IRecyclerViewObject, IRecyclerObject
    {
        private float FlySpeed = 10f;
        private double m_startTimeStamp = -1.0;
        private float RaiseSpeed = 1f;
        [SerializeField]
        private SpriteRenderer m_SR;
        private Transform m_transform;
        private Vector2 m_targetPos;
        [SerializeField]
        private EStateType m_state;
        private float m_movePosY;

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
            this.m_state = EStateType.UnActive;
        }

        public void ReleaseInPool()
        {
            this.m_state = EStateType.UnActive;
        }

        public void Dispose()
        {
            UnityEngine.Object.Destroy(base.gameObject);
        }

        private void Update()
        {
            if (this.m_state != EStateType.UnActive)
            {
                if (EStateType.Raise == this.m_state)
                {
                    this.RunState_Raise();
                }
                else if (EStateType.Wait == this.m_state)
                {
                    this.RunState_Wait();
                }
                else if (EStateType.FlyToTarget == this.m_state)
                {
                    this.RunState_FlyToTarget();
                }
            }
        }

        protected void RunState_Raise()
        {
            // Raise has no time limit and compares the world y; at RaiseSpeed 1 the 0.8 climb
            // takes about 0.8 s.
            if (this.m_transform.position.y >= this.m_movePosY)
            {
                this.m_state = EStateType.Wait;
            }
            else
            {
                this.m_transform.Translate(0f, this.RaiseSpeed * Time.deltaTime, 0f);
            }
        }

        protected void RunState_Wait()
        {
            // Wait ends 1.5 s after Run, counted from the start and not from reaching the top, so
            // after a 0.8 s climb the hold is about 0.7 s; a climb slower than 1.5 s ends Wait on
            // its first frame.
            if (TimeUtils.GetTimeSinceAppStartUp() >= ((this.m_startTimeStamp + 1.0) + 0.5))
            {
                this.m_state = EStateType.FlyToTarget;
            }
        }

        protected void RunState_FlyToTarget()
        {
            // Same 0.4-unit arrival band as the coin; at FlySpeed 10 a step would have to exceed
            // 0.8 units to jump past it.
            if (0.4f < Vector2.Distance(this.m_transform.position, this.m_targetPos))
            {
                Transform selfTransform = this.m_transform;
                selfTransform.Translate((Vector3) ((this.m_targetPos - new Vector2(this.m_transform.position.x, this.m_transform.position.y)).normalized * this.FlySpeed * Time.deltaTime), Space.World);
            }
            else
            {
                ViewFactory.ReleaseView(this);
            }
        }

        public void Run(Vector3 targetPos, int itemID)
        {
            this.m_SR.sprite = Singleton<GlobalConfigDataManager>.Instance.BagItemConfig.GetItemSpriteByID(itemID);
            this.m_targetPos = targetPos;
            this.m_transform = base.transform;
            // The raise target is in world space, 0.8 above wherever the item stands when Run is
            // called, so it must be positioned beforehand.
            this.m_movePosY = this.m_transform.position.y + 0.8f;
            // This start time anchors the Wait deadline.
            this.m_startTimeStamp = TimeUtils.GetTimeSinceAppStartUp();
            this.m_state = EStateType.Raise;
        }

        protected enum EStateType
        {
            UnActive,
            Raise,
            Wait,
            FlyToTarget
        }
    }
}
