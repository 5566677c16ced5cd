/*
 * Runs the local player's attacks on monsters and manages the bullet multiple. Each frame, while
 * the game is Running, it passes frame time to a handler. When that handler reports a monster hit,
 * it charges the player's score by the multiple, shows the hit locally and sends a fire message to
 * the game server. The multiple stays within the config's min and max and steps up or down by a
 * power of ten chosen from its size, with each change sent to the server. Init wires the hit
 * callback, so hits are only charged after Init has run.
 */
using UnityEngine;
using XLua;
using SysaRix;
using SysaRix.Codec;
using elmetia.c2s;
using elmetia.s2c;
using ElmeTia.Game;
using ElmeTia.ClientServices;
using ElmeTia.GlobalUI;

namespace ElmeTia
{
    public class HMBasicGameMainPlayer : MonoBehaviour, IMainGamePlayer
    {
        /// <summary>
        /// Message ids passed to GameServerOnlineManager.Send for the fire and bullet-change
        /// messages.
        /// </summary>
        private const uint ProtocolUserFire = 131072u;
        private const uint ProtocolChangeBullet = 131078u;

        private HMMainGamePlayerHandler m_HMMainGamePlayerHandler = new HMMainGamePlayerHandler();

        [HideInInspector]
        public HMMainGamePlayerHandler HMMainGamePlayerHandler
        {
            get {
                return m_HMMainGamePlayerHandler;
            }
        }

        /// <summary>
        /// Both fire messages are reused on every hit, so each hit overwrites all the fields it
        /// sets.
        /// </summary>
        private elmetia.c2s.UserFire m_C2Server_userFire = new elmetia.c2s.UserFire();
        private elmetia.s2c.UserFire m_S2Client_userFire = new elmetia.s2c.UserFire();

        void Update() { 
            // Input is ignored in any state other than Running, so no hits are raised while the
            // game is paused or over.
            if (GameplayBasicGame.GameStateType.Running != Singleton<GameplayBasicGame>.Instance.GameState)
            {
                return;
            }

            m_HMMainGamePlayerHandler.ProcessPlayerInput(Time.deltaTime);
        }

        private float m_lastHitTime = 0;
        public void SetBulletMultiple(int mult) {
            // Out-of-range input is clamped to the config limits, and the static last multiple is
            // updated too. For example, with min 1 and max 1000, SetBulletMultiple(5000) stores
            // 1000 in both.
            m_HMMainGamePlayerHandler.BulletMultiple = Mathf.Clamp(mult, Singleton<GameplayBasicGame>.Instance.GameConfig.minBullet, Singleton<GameplayBasicGame>.Instance.GameConfig.maxBullet);
            m_lastBulletMultiple = m_HMMainGamePlayerHandler.BulletMultiple;
        }
        public int GetBulletMultiple()
        {
            return m_HMMainGamePlayerHandler.BulletMultiple;
        }

        public bool IsCanChangeMult() {
            return true;
        }

        /// <summary>
        /// This field is static, so it outlives this component. Init keeps the larger of this
        /// stored value and the one passed in, starting no higher than maxBullet. For example, stored
        /// 50 and Init(…, 10) starts at 50.
        /// </summary>
        private static int m_lastBulletMultiple = -1;

        public void Init(int emplacementID, int bulletMultiple)
        {
            // On the first call the stored value is -1, so it always takes the passed multiple.
            // For example, Init(e, 30) stores 30 and starts at Min(30, maxBullet).
            m_lastBulletMultiple = bulletMultiple >= m_lastBulletMultiple ? bulletMultiple : m_lastBulletMultiple;
            m_HMMainGamePlayerHandler.Init(emplacementID, Mathf.Min(m_lastBulletMultiple, Singleton<GameplayBasicGame>.Instance.GameConfig.maxBullet), Singleton<GameplayBasicGame>.Instance);
            // Hits raised by the handler are routed to HitMonsterInClient from here on.
            m_HMMainGamePlayerHandler.OnHitMonsterEvent.AddListener(HitMonsterInClient);
        }

        private int m_bulletID = 1;

        
        private void HitMonsterInClient(VMonster vMonster)
        {
            // A hit is refused when the score is below the multiple. For example, score 50 with
            // multiple 100 shows a notice, re-raises the score event and sends nothing.
            if (Singleton<RoomContextManager>.Instance.MainUserInfo.score < m_HMMainGamePlayerHandler.BulletMultiple)
            {
                UIAPI.ShowNotifyMessage("当前金币不足以使用该倍数的锤子,请切换低倍数的锤子");
                ElmeTiaGameCoreHandler.OnUserScoreChangeEvent.Invoke(Singleton<RoomContextManager>.Instance.MainUserInfo.userID);
                return;
            }

            m_C2Server_userFire.emplacementID = m_HMMainGamePlayerHandler.EmplacementID;
            // The post-increment puts the current id in the message and advances the handler's
            // counter for the next hit.
            m_C2Server_userFire.bulletID = m_HMMainGamePlayerHandler.BulletID++;
            m_C2Server_userFire.pathID = vMonster.PathID;
            m_C2Server_userFire.bulletMultiple = m_HMMainGamePlayerHandler.BulletMultiple;
            m_C2Server_userFire.lockMonsterID = vMonster.MonsterID;

            m_S2Client_userFire.emplacementID = m_C2Server_userFire.emplacementID;
            m_S2Client_userFire.bulletID = m_C2Server_userFire.bulletID;
            // The chair comes from the local user, so UserHit treats this as the local player's
            // own shot.
            m_S2Client_userFire.chairID = Singleton<RoomContextManager>.Instance.MainUserInfo.chairID;
            m_S2Client_userFire.pathID = vMonster.PathID;
            m_S2Client_userFire.bulletMultiple = m_C2Server_userFire.bulletMultiple;
            m_S2Client_userFire.lockMonsterID = m_C2Server_userFire.lockMonsterID;

            // The hit is shown locally before the server message is sent, without waiting for a
            // server reply.
            Singleton<GameplayBasicGame>.Instance.UserHit(m_S2Client_userFire, true);

            // Score is deducted on the client and copied into the login data so both stay equal.
            // For example, score 150 with multiple 100 leaves 50.
            Singleton<RoomContextManager>.Instance.MainUserInfo.score -= m_C2Server_userFire.bulletMultiple;
            Singleton<LoginOnlineManager>.Instance.MainUserData.scoreInfo.score = Singleton<RoomContextManager>.Instance.MainUserInfo.score;
            //这里应该是每次轰击之后都广播
            ElmeTiaGameCoreHandler.OnUserScoreChangeEvent.Invoke(Singleton<RoomContextManager>.Instance.MainUserInfo.userID);

            Singleton<GameServerOnlineManager>.Instance.Send(ProtocolUserFire, PBSerializer.NSerialize(m_C2Server_userFire));
        }

        public void SetEmplacementID(int emplacementID) {
            m_HMMainGamePlayerHandler.EmplacementID = emplacementID;
        }

        /// <summary>
        /// 上翻倍数
        /// </summary>
        public bool PreBulletMultiple()
        {
            //判断是否是最低倍数
            if (m_HMMainGamePlayerHandler.BulletMultiple <= Singleton<GameplayBasicGame>.Instance.GameConfig.minBullet)
                return false;
            //获取当前倍数下的每次下降倍数
            int mult = GetSmallBulletMultStep(m_HMMainGamePlayerHandler.BulletMultiple);
            // The step comes from GetSmallBulletMultStep, and the result never drops below
            // minBullet. Unlike SetBulletMultiple, this does not update the static last multiple.
            m_HMMainGamePlayerHandler.BulletMultiple = Mathf.Max(m_HMMainGamePlayerHandler.BulletMultiple - mult, Singleton<GameplayBasicGame>.Instance.GameConfig.minBullet);
            //协议
            elmetia.c2s.ChangeBullet changeBullet = new elmetia.c2s.ChangeBullet() { emplacementID = m_HMMainGamePlayerHandler.EmplacementID, bulletMultiple = m_HMMainGamePlayerHandler.BulletMultiple };
            Singleton<GameServerOnlineManager>.Instance.Send(ProtocolChangeBullet, PBSerializer.NSerialize(changeBullet));
            return true;
        }

        /// <summary>
        /// 下翻倍数
        /// </summary>
        public bool NextBulletMultiple() {

            if (m_HMMainGamePlayerHandler.BulletMultiple >= Singleton<GameplayBasicGame>.Instance.GameConfig.maxBullet)
                return false;

            int mult = GetBigBulletMultStep(m_HMMainGamePlayerHandler.BulletMultiple);
            // For example, 90 gets a step of 10 and becomes 100, and 100 gets a step of 100 and
            // becomes 200, capped at maxBullet.
            m_HMMainGamePlayerHandler.BulletMultiple = Mathf.Min(m_HMMainGamePlayerHandler.BulletMultiple + mult, Singleton<GameplayBasicGame>.Instance.GameConfig.maxBullet);


            elmetia.c2s.ChangeBullet changeBullet = new elmetia.c2s.ChangeBullet() { emplacementID = m_HMMainGamePlayerHandler.EmplacementID, bulletMultiple = m_HMMainGamePlayerHandler.BulletMultiple };
            Singleton<GameServerOnlineManager>.Instance.Send(ProtocolChangeBullet, PBSerializer.NSerialize(changeBullet));
            return true;
        }



        /// <summary>
        /// 减小倍数  根据倍数大小计算出每次减小的倍数
        /// </summary>
        public int GetSmallBulletMultStep(int mult)
        {
            //因为十的倍数  取log10得到多少位数
            int log = (int)Mathf.Log10(mult);
            //减小倍数  N位数
            int smallMult = (int)Mathf.Pow(10, log);
            // An exact power of ten steps down by one digit less, so that stepping back mirrors
            // GetBigBulletMultStep. For example, 200 gives log 2, then 100, and 200/100 = 2 > 1
            // returns 100. For 100, 100/100 = 1, so it returns 10 and 100 goes to 90.
            if (1 < mult / smallMult)
                return smallMult;
            //N-1位数
            return smallMult / 10;
        }

        /// <summary>
        /// 增加倍数  根据倍数大小计算出每次增加的倍数
        /// </summary>
        public int GetBigBulletMultStep(int mult) {
            // The step is the largest power of ten not above mult. For example, 90 gives 10, 100
            // gives 100 and 999 gives 100.
            int log = (int)Mathf.Log10(mult);
            return (int)Mathf.Pow(10, log);
        }
    }
}
