/*
 * A pooled broadcast label driven by a small state machine in FixedUpdate. Show stores the owning
 * center, resets scale, records the start time and enters Show; after 3 seconds the label turns
 * Dead, and Dead asks that center to release it through DestroyBM. ToRunAway restarts the timer
 * and, for 0.3 seconds, moves the label upward and shrinks it each physics step before it also
 * becomes Dead. The center passed into Show is the only link back to the owner, so the release
 * depends on it being set. Pool callbacks keep the recycle type in the GameObject name.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using SysaRix.EG_Core.Utils;
using SysaRix.EG_Unity.RecyclablePool;
using SysaRix.EG_Unity.UI;
using ElmeTia.Utils;
using ElmeTia.ConfigData;
using TMPro;

namespace ElmeTia.UI
{
    /// <summary>
    /// 新的广播出现时，当前显示的广播跑消失动画。新的广播跑出现的动画。
    /// </summary>
    public class UIViewBroadcast : UIViewUnit,IRecyclerViewObject
    {
        /// <summary>
        /// 状态
        /// </summary>
        protected enum EBMStateType
        {
            /// <summary>
            /// None is the idle state: FixedUpdate does nothing, both before Show is called and
            /// after Dead has run once.
            /// </summary>
            None,
            Show,
            Dead,
            RunAway,
        }

        public Text TextContent;

        #region DATA

        protected UIWidgetBroadcastCenter m_BC;//广播管理器类 在创建的时候就传进来
        protected float m_runAwaySpeed = 100;  //表示在动画中 每秒移动的距离
        protected float m_scaleSpeed = 0.15f;   // 表达在动画中每秒缩放的大小

        /// <summary>
        /// 广播被创建显示出来的开始时间戳（判断多长时间开始运动动画）
        /// </summary>
        [SerializeField]
        protected double m_runTimeStamp = 0;
        protected EBMStateType m_bmState = EBMStateType.None;//记录状态
        #endregion


        #region VIRTUAL METHOD
        //此为虚对象池中的方法===============================================================================================
        //设置该广播UGUI对象的类型
        public void SetRecycleType(string recycleType)
        {
            // The recycle type is kept in the GameObject name, so renaming the object changes what
            // GetRecycleType reports.
            this.name = recycleType;
        }

        //该UGUI对象,类型标签
        public string GetRecycleType()
        {
            return this.name;
        }

        //返回该UGUI对象本身
        public GameObject GetGameObject()
        {
            return this.gameObject;
        }

        //创建该UGUI
        public void CreateInPool()
        {
            // Only the timestamp is reset here; state, scale and the center reference are set
            // later by Show.
            m_runTimeStamp = 0;
        }

        //释放该UGUI
        public void ReleaseInPool()
        {

        }

        //销毁该UGUI
        public void Dispose()
        {
            Object.Destroy(this.gameObject);
        }

        //FixedUpdate广播
        protected virtual void FixedUpdate()
        {
            // FixedUpdate runs on the physics step, so the timers below are checked at that rate
            // rather than once per frame.
            if (m_bmState == EBMStateType.None)
                return;
            if (m_bmState == EBMStateType.Show)
            {
                RunState_Show();
            }
            else if (m_bmState == EBMStateType.RunAway)
            {
                RunState_RunAway();
            }
            else if (m_bmState == EBMStateType.Dead)
            {
                RunState_Dead();
            }
        }

        //显示状态：已经出现，需要判断已经显示了多长时间？是否该消失了
        protected virtual void RunState_Show()
        {
            // The display time is fixed at 3 seconds from the timestamp set in Show; for example,
            // a label shown at 10.0 becomes Dead on the first step at or after 13.0.
            if (TimeUtils.GetTimeSinceAppStartUp() >= m_runTimeStamp + 3)
            {
                m_bmState = EBMStateType.Dead;
                return;
            }
        }

        //消逝状态：该对象（UGUI广播）需要移除对象池，并销毁
        protected virtual void RunState_Dead()
        {
            // State goes back to None before DestroyBM is called, so the release request is sent
            // once and later FixedUpdate calls return early.
            m_bmState = EBMStateType.None;
            if (null != m_BC)
            {
                m_BC.DestroyBM(this);
            }
        }

        //消失状态：当前广播执行消失动作，然后会执行到消逝状态
        protected virtual void RunState_RunAway()
        {
            // ToRunAway reset the timestamp, so this measures 0.3 seconds from the run-away call,
            // not from Show.
            if (TimeUtils.GetTimeSinceAppStartUp() >= m_runTimeStamp + 0.3f) //设置该状态需要执行0.3秒 
            {
                m_bmState = EBMStateType.Dead;
                return;
            }
            //执行的内容
            this.transform.Translate(0, m_runAwaySpeed * Time.fixedDeltaTime, 0);
            // Over 0.3 seconds, 0.15 per second shrinks each axis by about 0.045, from 1 to about
            // 0.955, while 100 units per second moves the label about 30 units along its local up
            // axis.
            this.transform.localScale -= Vector3.one * m_scaleSpeed * Time.fixedDeltaTime;
        }
        #endregion

        #region METHOD
        //此为业务功能方法===================================================================================================

        /// <summary>
        /// 显示广播
        /// </summary>
        public void Show(UIWidgetBroadcastCenter bc, string content)
        {
            m_BC = bc;
            // A reused pooled object may still carry the shrunken scale from an earlier run-away,
            // so the scale is reset to one here.
            this.transform.localScale = Vector3.one;
            m_runTimeStamp = TimeUtils.GetTimeSinceAppStartUp(); //记录出现的时间戳
            SetContent(content);
            // State is set last, so FixedUpdate only sees Show once the center, time and text are
            // in place.
            m_bmState = EBMStateType.Show;
        }

        //跑掉
        public void ToRunAway() {
            // Overwriting the show time means a label that is running away never reaches the 3
            // second check in the Show state.
            m_runTimeStamp = TimeUtils.GetTimeSinceAppStartUp(); //记录跑掉的时间戳
            m_bmState = EBMStateType.RunAway;
        }

        //设置广播内容
        private void SetContent(string content) {
            TextContent.text = content;
        }
        #endregion

    }

}
