/*
 * Runs one climb-tower level on the client. InitConfig stores the server's tower data and builds a
 * map of monster kinds from the config. StartLevel resets spawning and the core handler, attaches
 * the main player and hooks Tick to the fixed-update event; EndLevel undoes all of that. Server
 * messages for scene switches, hits, catches and results are passed on to the core handler.
 * Scene-switch monster lists are only queued in the spawn handler, and each Tick turns the queue
 * into spawned monsters using the per-kind hold and live times from the map.
 */
using System.Collections.Generic;
using SysaRix;
using SysaRix.EG_Debuger;
using SysaRix.EG_Unity.UI;
using ElmeTia.ClientServices;
using ElmeTia.Game;
using ElmeTia.UI;
using tower.s2c;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace ElmeTia
{
    /// <summary>
    /// Singleton controller for the level, and GameState decides which calls take effect:
    /// AddSpawnMonsters drops monster lists unless the state is Running, and HMClimbTowerMainPlayer
    /// checks it every frame before it processes input.
    /// </summary>
    public class GameplayClimbTower : Singleton<GameplayClimbTower>, IGameplay
    {
        /// <summary>
        /// LevelOver posts this message name with a null payload.
        /// </summary>
        public const string MSG_LevelOver = "GameplayClimbTower.MSG_LevelOver";

        public bool IsGameRunning()
        {
            return GameStateType.Running == GameState;
        }

        public ElmeTiaGameCoreHandler HMGameCoreHandler
        {
            get { return m_HMGameCoreHandler; }
        }

        public IMainGamePlayer IMainGamePlayer
        {
            get { return m_gameMainPlayer; }
        }

        public GameConfig GameConfig
        {
            get { return m_gameConfig; }
        }

        /// <summary>
        /// Starts as UnStart, the enum's first value. StartLevel sets Running, LevelOver sets End,
        /// and EndLevel sets UnStart again.
        /// </summary>
        public GameStateType GameState;

        private readonly ElmeTiaGameCoreHandler m_HMGameCoreHandler = new ElmeTiaGameCoreHandler();
        private readonly GameMonsterSpawnHandler m_gameMSH = new GameMonsterSpawnHandler();
        private HMClimbTowerMainPlayer m_gameMainPlayer;

        private GameConfig m_gameConfig;
        private gameServer.tower.s2c.Tower m_tower;
        private Dictionary<int, MonsterItem> m_monsterItemMaps;
        /// <summary>
        /// The largest maxMulti among the configured kinds, and never lower than the global default
        /// it is seeded with.
        /// </summary>
        private int m_maxMonsterMult;

        public int MaxMonsterMult
        {
            get { return m_maxMonsterMult; }
        }

		public enum GameStateType
		{
			UnStart,
			Running,
			End
		}

        /// <summary>
        /// StartLevel reads m_tower.bulletMultiple, so call this first. EndLevel clears the config
        /// and the kind map, so call it again before each new level.
        /// </summary>
        public void InitConfig(GameConfig gameConfig, gameServer.tower.s2c.Tower tower)
        {
            m_tower = tower;
            SetGameConfig(gameConfig);
        }

		public void StartLevel()
		{
            AudioManager.Instance.PlayMusic(AudioManager.Instance.GameplayClimbTowerMusic);

			m_gameMSH.Init();
            // Monsters left on the map from an earlier level are cleared while the core still
            // tracks them, before Init resets the map.
            m_HMGameCoreHandler.ClearAllMonsters();
			m_HMGameCoreHandler.Init();

            // Reuses a player component already on the map object, or adds one. EndLevel destroys
            // it, so the next level gets a new component.
            m_gameMainPlayer = m_HMGameCoreHandler.GameMap.gameObject.GetComponent<HMClimbTowerMainPlayer>();
            if (null == m_gameMainPlayer)
            {
                m_gameMainPlayer = m_HMGameCoreHandler.GameMap.gameObject.AddComponent<HMClimbTowerMainPlayer>();
            }
            m_gameMainPlayer.Init(m_tower.bulletMultiple);

            GameState = GameStateType.Running;

            // From here Tick runs on every fixed update until EndLevel removes it.
            AppMain.Instance.OnFixedUpdateEvent.AddListener(Tick);

			DebugHelper.Log("GameManager Init");
		}
		
		public void EndLevel()
		{
			DebugHelper.LogWarning("EndGame");

			// The listener is removed before anything is cleared, so no Tick runs against
			// half-cleared state.
			AppMain.Instance.OnFixedUpdateEvent.RemoveListener(Tick);

            GameState = GameStateType.UnStart;

			m_gameMSH.Clear();

			if(null != m_gameMainPlayer)
			{
				Object.Destroy(m_gameMainPlayer);
			}
			m_gameConfig = null;
			m_monsterItemMaps = null;

		    m_HMGameCoreHandler.ClearAllMonsters();
		    m_HMGameCoreHandler.GameResHandler.RecycleAll();

		    m_HMGameCoreHandler.Clear();
		}
		
		/// <summary>
		/// When result is 1, score times multi is rounded half up by adding 0.5 and truncating. For
		/// example, 5 × 1.5 = 7.5, plus 0.5 is 8.0, which casts to 8.
		/// </summary>
		public void LevelOver(FinalCalc finalCalc)
		{
            if (1 == finalCalc.result)
            {
                m_HMGameCoreHandler.AddUserScore(Singleton<RoomContextManager>.Instance.MainUserInfo.chairID, (long)(finalCalc.score * finalCalc.multi + 0.5f));
            }

		    if (null != m_gameMainPlayer)
		    {
                // Auto attack is turned off so the player stops firing once the level is over.
                m_gameMainPlayer.HMMainGamePlayerHandler.IsAutoAttack = false;
		    }

		    GameState = GameStateType.End;

            MessageCenterExtensions.PostTypeMessage(MSG_LevelOver, null);
		}

        /// <summary>
        /// Queues the scene's monsters with the scene's max live time. Hold time is ignored, and
        /// every monster on the map is forced to disappear on the next Tick. Nothing is queued
        /// unless the state is Running.
        /// </summary>
        public void SetSwitchScene(SwitchScene switchScene, float otherWaitTime)
        {
			AddSpawnMonsters(switchScene.monsterList, switchScene.maxLiveTime, otherWaitTime, true, true);

            AudioManager.Instance.PlaySoundEffect(AudioManager.Instance.MouseReadyGO);
        }

        public void UserHit(UserFire userFire, bool isMainplayer = false)
        {
            m_HMGameCoreHandler.UserHit(userFire.pathID, userFire.chairID, userFire.lockMonsterID, userFire.bulletMultiple, isMainplayer);
        }

        public void CatchMonster(CatchMonster catchMonster)
        {
            // Gets the world position of the catching chair's UI, or stays at Vector3.zero if the
            // game page is not found.
            var uiGamePage = Singleton<UIManager>.Instance.GetUI("UI/BasicGame/UIBasicGamePage") as UIBasicGamePage;
            Vector3 pos = Vector3.zero;
            if (null != uiGamePage)
            {
                pos = uiGamePage.GetChairUIMainWorldPosByID(catchMonster.chairID);
            }

            m_HMGameCoreHandler.CatchMonster(catchMonster.monster.monsterID,catchMonster.present,catchMonster.chairID,catchMonster.score,
			catchMonster.monster.monsterKindID,catchMonster.multi,pos);
        }

        /// <summary>
        /// Runs on fixed update. The force-disappear flag is handled before the kind-map check, so
        /// a clear still happens when no config is loaded. With an empty or null map, it returns
        /// without erasing the queue, so queued records wait.
        /// </summary>
        public void Tick()
		{
			if (m_gameMSH.HasForceDisappearAllMonster)
			{
				m_HMGameCoreHandler.DisappearAllMonster();
			}

			if (null == m_monsterItemMaps || 0 >= m_monsterItemMaps.Count)
			{
				return;
			}

			var monsters = m_gameMSH.MSRs;
			for (int i = 0; i < monsters.Count; ++i)
			{
				if (null != monsters[i].Monster)
				{
					var monsterKindID = monsters[i].Monster.MonsterKindID;
					// The kind's hold and live times come from the map, and a kind id missing from
					// the config throws KeyNotFoundException.
					m_HMGameCoreHandler.SpawnMonster(monsters[i].Monster, CallBackSetSpawnMonsterData, m_monsterItemMaps[monsterKindID].holdTime, m_monsterItemMaps[monsterKindID].liveTime,
						monsters[i].ForceLiveTime, monsters[i].OtherWaitTime, monsters[i].IsIgnoreHoldTime);
				}
			}

			// Clearing the queue after the loop makes each queued record spawn only once.
			m_gameMSH.EraseAllMSR ();
        }

        #region Private Function

        private void SetGameConfig(GameConfig gameConfig)
        {
            m_gameConfig = gameConfig;
            SetMonsterItemList(gameConfig.monsterList);
        }

        private void SetMonsterItemList(List<MonsterItem> monsterItems)
        {
            m_monsterItemMaps = new Dictionary<int, MonsterItem>();

            // Seeding with the global default keeps the result at or above it. For example,
            // default 100 with kinds of 50 and 300 gives 300, and kinds of 50 and 80 give 100.
            m_maxMonsterMult = Singleton<GlobalConfigDataManager>.Instance.DefaultMonsterMaxMult;

            for (int i = 0; i < monsterItems.Count; ++i)
            {
				// Dictionary.Add throws ArgumentException if two items share a monsterKindID.
				m_monsterItemMaps.Add(monsterItems[i].monsterKindID, monsterItems[i]);

                if (monsterItems[i].maxMulti > m_maxMonsterMult)
                {
                    m_maxMonsterMult = monsterItems[i].maxMulti;
                }
            }

			DebugHelper.Log("++++++++++++++Data Config SetMonsterItemList, {0}", m_monsterItemMaps.Count );
        }

		private List<GameMonsterSpawnHandler.SpawnMonster> ConvertMonsterList(List<Monster> monsters)
		{
			var spawnList = new List<GameMonsterSpawnHandler.SpawnMonster>();
			for (int i = 0; i < monsters.Count; ++i)
			{
				spawnList.Add(ConvertMonster(monsters[i]));
			}

			return spawnList;
		}

		private GameMonsterSpawnHandler.SpawnMonster ConvertMonster(Monster monster)
		{
			return new GameMonsterSpawnHandler.SpawnMonster()
			{
				MonsterKindID = monster.monsterKindID,
				MonsterID = monster.monsterID,
				UsedTime = monster.usedTime,
				PathID = monster.pathID,
			};
		}

		/// <summary>
		/// Converts server monsters into spawn records and enqueues them with the given options.
		/// The list is dropped when the state is not Running or when it is null.
		/// </summary>
		private void AddSpawnMonsters(List<Monster> monsters, int forceLiveTime = -1, float otherWaitTime = -1f, bool isIgnoreHoldTime = false, bool isForceDisappearAllMonster = false)
		{
            if (GameStateType.Running != GameState || null == monsters)
            {
                return;
            }
			m_gameMSH.EnqueueMSR(ConvertMonsterList(monsters), forceLiveTime, otherWaitTime, isIgnoreHoldTime, isForceDisappearAllMonster);
		}
        
        /// <summary>
        /// The core handler calls this for each spawned monster. It reuses or adds a
        /// MonoBasicMonsterItem and gives it that kind's config, which throws if the kind is not in
        /// the map.
        /// </summary>
        private void CallBackSetSpawnMonsterData(VMonster vMonster)
        {
            var monoBasicMonsterItem = vMonster.GetComponent<MonoBasicMonsterItem>();
            if (null == monoBasicMonsterItem)
            {
                monoBasicMonsterItem = vMonster.gameObject.AddComponent<MonoBasicMonsterItem>();
            }
            monoBasicMonsterItem.SetData(m_monsterItemMaps[vMonster.MonsterKindID]);
        }

        #endregion
    }
}
