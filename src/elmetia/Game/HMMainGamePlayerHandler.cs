/*
 * 表演层处理玩家操作包括：
 * 发射子弹、
 * 切换子弹倍率等
 * */
using UnityEngine;
using SysaRix;
using SysaRix.EG_Unity;
using ElmeTia.ClientServices;
using ElmeTia.Utils;
namespace ElmeTia.Game
{
    /// <summary>
    /// Turns player input into monster hits. Mouse clicks and an optional timed auto-attack both
    /// end in HitMonsterInClient, which enforces one shared minimum interval between hits and
    /// raises OnHitMonsterEvent for listeners.
    /// </summary>
    public class HMMainGamePlayerHandler
    {
        private int m_emplacementID;

        public int EmplacementID
        {
            get
            {
                return m_emplacementID;
            }

            set
            {
                m_emplacementID = value;
            }
        }

        private int m_bulletMultiple;

        public int BulletMultiple
        {
            get
            {
                return m_bulletMultiple;
            }

            set
            {
                m_bulletMultiple = value;
            }
        }

        private int m_bulletID;

        public int BulletID
        {
            get
            {
                return m_bulletID;
            }

            set
            {
                m_bulletID = value;
            }
        }

        private float m_lastHitTime;

        /// <summary>
        /// 游戏
        /// </summary>
        private IGameplay m_gameplay;

        /// <summary>
        /// Init must run before ProcessPlayerInput, which reads m_gameplay when auto-attacking.
        /// </summary>
        public void Init(
            int emplacementID,
            int bulletMultiple,
            IGameplay gameplay)
        {
            m_gameplay = gameplay;
            BulletID = 1;
            EmplacementID = emplacementID;
            BulletMultiple = bulletMultiple;
            // Starting above MustHitInterval lets the very first hit pass the throttle right away.
            m_lastHitTime = GlobalConfigDataManager.Instance.MustHitInterval + 1;
        }

        /// <summary>
        /// Called once per frame with the frame's delta time; the hit-interval clock advances even
        /// on frames without a hit.
        /// </summary>
        public void ProcessPlayerInput(float deltaTime)
        {
            m_lastHitTime += deltaTime;

            if (IsAutoAttack)
            {
                AutoAttack();
            }

            // Auto-attack is handled before this check, so a click over UI blocks only the manual
            // hit.
            if (Input.GetMouseButton(0))
            {
                if (UGUIUtils.IsPointerOverGameObject(Input.mousePosition))
                    return;
                // The ray starts at the cursor's world position and travels along +Z; a collider
                // without a VMonster gives null, which HitMonsterInClient ignores.
                if (Physics.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector3.forward, out RaycastHit raycastHit))
                {
                    VMonster vMonster = raycastHit.collider.gameObject.GetComponent<VMonster>();
                    HitMonsterInClient(vMonster);
                }
            }
        }

        //自动攻击
        private float m_lastAttackTime;
        private float m_autoAttackInterVal = 0.33f;
        private bool m_isAutoAttack;
        public bool IsAutoAttack
        {
            get { return m_isAutoAttack; }
            // The message is posted only on an actual change, so setting the same value twice
            // notifies no one.
            set
            {
                if (m_isAutoAttack != value)
                {
                    m_isAutoAttack = value;
                    //发送消息
                    MessageCenterExtensions.PostTypeMessage(MSG_AutoAttckSwitch, IsAutoAttack);
                }
            }
        }
        public const string MSG_AutoAttckSwitch = "HMMainGamePlayerHandler.AutoAttckSwitch";
        private void AutoAttack()
        {
            // Limits auto-attack to about three tries per second, measured on Time.time rather
            // than the passed delta.
            if (Time.time < m_lastAttackTime + m_autoAttackInterVal)
            {
                return;
            }
            // Running out of score for the current multiple turns auto-attack off, and that also
            // posts the switch message.
            if (RoomContextManager.Instance.MainUserInfo.score < BulletMultiple)
            {
                GlobalUI.UIAPI.ShowNotifyMessage("当前金币不足以使用该倍数的锤子,请切换低倍数的锤子");
                IsAutoAttack = false;
                return;
            }

            // The current target is kept until it dies, then a random live monster is picked.
            if (null == m_autoVM || !m_autoVM.IsAlive)
            {
                m_autoVM = m_gameplay.HMGameCoreHandler.GetRandomVMonster();
            }
            if (null != m_autoVM && m_autoVM.IsAlive)
            {
                HitMonsterInClient(m_autoVM);
            }
            // The timer resets even when no monster was found, so the next search waits a full
            // interval.
            m_lastAttackTime = Time.time;
        }
        private VMonster m_autoVM;
        private void HitMonsterInClient(VMonster vMonster)
        {
            if (null == vMonster || !vMonster.IsAlive)
            {
                return;
            }

            //开枪之前要先计算次数，是否符合规则
            if (m_lastHitTime >= GlobalConfigDataManager.Instance.MustHitInterval)
            {
                m_lastHitTime = 0f;
            }
            else
            {
                return;
            }

            OnHitMonsterEvent.Invoke(vMonster);
        }

        public EGMessageEvent<VMonster> OnHitMonsterEvent = new EGMessageEvent<VMonster>();
    }
}
