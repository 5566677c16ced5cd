/*
 * Main player component for the climb tower. Init sets up the player handler with the tower's
 * bullet multiple and subscribes HitMonsterInClient to its hit event; Update feeds input only
 * while the level is Running. On each hit it checks the score, builds a client-to-server fire
 * request and a matching server-style record, applies the hit locally, deducts the multiple from
 * the score, and sends the request.
 */
using SysaRix;
using SysaRix.Codec;
using SysaRix.EG_Debuger;
using ElmeTia.ClientServices;
using ElmeTia.Game;
using ElmeTia.GlobalUI;
using UnityEngine;

namespace ElmeTia
{
	public class HMClimbTowerMainPlayer : MonoBehaviour, IMainGamePlayer
	{
		private HMMainGamePlayerHandler m_HMMainGamePlayerHandler = new HMMainGamePlayerHandler();

		/// <summary>
		/// Both message objects are reused for every hit, and their fields are overwritten each
		/// time.
		/// </summary>
		private tower.c2s.UserFire m_C2Server_userFire = new tower.c2s.UserFire();
		private tower.s2c.UserFire m_S2Client_userFire = new tower.s2c.UserFire();

		public HMMainGamePlayerHandler HMMainGamePlayerHandler
		{
			get { return m_HMMainGamePlayerHandler; }
		}

        public void SetBulletMultiple(int mult)
        {
            m_HMMainGamePlayerHandler.BulletMultiple = mult;
        }

		public int GetBulletMultiple()
		{
			return m_HMMainGamePlayerHandler.BulletMultiple;
		}

        /// <summary>
        /// Always false, so the bullet multiple stays the value set from the tower data.
        /// </summary>
        public bool IsCanChangeMult()
        {
            return false;
        }

		public void Init(int bulletMultiple)
		{
			DebugHelper.Log("MainPlayer BulletMultiple: {0}", bulletMultiple);
			m_HMMainGamePlayerHandler.Init(1, bulletMultiple, Singleton<GameplayClimbTower>.Instance);
			m_HMMainGamePlayerHandler.IsAutoAttack = false;

			m_HMMainGamePlayerHandler.OnHitMonsterEvent.AddListener(HitMonsterInClient);
		}

		void Update()
		{
			if(GameplayClimbTower.GameStateType.Running != Singleton<GameplayClimbTower>.Instance.GameState)
			{
				return;
			}
			m_HMMainGamePlayerHandler.ProcessPlayerInput(Time.deltaTime);
		}

		/// <summary>
		/// Refuses when the score is below the multiple: a score of 40 with multiple 50 shows a
		/// notice and fires a score-change event, and nothing is sent. A score equal to the
		/// multiple passes.
		/// </summary>
		private void HitMonsterInClient(VMonster vMonster)
		{
			if (Singleton<RoomContextManager>.Instance.MainUserInfo.score < m_HMMainGamePlayerHandler.BulletMultiple)
			{
				UIAPI.ShowNotifyMessage("当前金币不足以使用该倍数的锤子,请切换低倍数的锤子");
				ElmeTiaGameCoreHandler.OnUserScoreChangeEvent.Invoke(Singleton<RoomContextManager>.Instance.MainUserInfo.userID);
				return;
			}

			// > Client To Server
			m_C2Server_userFire.emplacementID = m_HMMainGamePlayerHandler.EmplacementID;
			// Post-increment sends the current id and then advances it, so each fire gets its own
			// id.
			m_C2Server_userFire.bulletID = m_HMMainGamePlayerHandler.BulletID++;
			m_C2Server_userFire.pathID = vMonster.PathID;
			m_C2Server_userFire.bulletMultiple = m_HMMainGamePlayerHandler.BulletMultiple;
			m_C2Server_userFire.lockMonsterID = vMonster.MonsterID;
			// < Client To Server

			// > Server To Client
			m_S2Client_userFire.emplacementID = m_C2Server_userFire.emplacementID;
			m_S2Client_userFire.bulletID = m_C2Server_userFire.bulletID;
			m_S2Client_userFire.chairID = Singleton<RoomContextManager>.Instance.MainUserInfo.chairID;
			m_S2Client_userFire.pathID = vMonster.PathID;
			m_S2Client_userFire.bulletMultiple = m_C2Server_userFire.bulletMultiple;
			m_S2Client_userFire.lockMonsterID = m_C2Server_userFire.lockMonsterID;

			// The hit is applied locally, as the main player, before the request is sent.
			Singleton<GameplayClimbTower>.Instance.UserHit(m_S2Client_userFire, true);
			// < Server To Client
			Singleton<RoomContextManager>.Instance.MainUserInfo.score -= m_C2Server_userFire.bulletMultiple;
			Singleton<LoginOnlineManager>.Instance.MainUserData.scoreInfo.score = Singleton<RoomContextManager>.Instance.MainUserInfo.score;
			ElmeTiaGameCoreHandler.OnUserScoreChangeEvent.Invoke(Singleton<RoomContextManager>.Instance.MainUserInfo.userID);
			
			Singleton<GameServerOnlineManager>.Instance.Send(131333u, PBSerializer.NSerialize<tower.c2s.UserFire>(m_C2Server_userFire));
		}
	}
}
