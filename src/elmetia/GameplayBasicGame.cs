/*
 * Runs one round of the basic game as a singleton. StartGame loads the server config into lookup
 * tables, prepares the spawn queue and core handler, attaches the main player to the map object
 * and hooks Tick to the fixed update. Spawn messages only enqueue requests, and only while the
 * state is Running. Tick later turns each queued request into a monster using that kind's hold and
 * live times, then empties the queue. Catch, hit and bullet messages are forwarded to the core
 * handler, and EndGame unhooks Tick before dropping the config and clearing monsters, pooled
 * resources and handler state.
 */
using SysaRix;
using SysaRix.EG_Debuger;
using SysaRix.EG_Unity.UI;
using ElmeTia.ClientServices;
using ElmeTia.Game;
using ElmeTia.UI;
using System;
using System.Collections.Generic;
using UnityEngine;
using cmd = elmetia.s2c;

namespace ElmeTia
{
    public class GameplayBasicGame : Singleton<GameplayBasicGame>, IGameplay
    {
        public enum GameStateType
        {
            UnStart,
            Running
        }
        /// <summary>
        /// Only StartGame sets this to Running, and only EndGame sets it back. AddSpawnMonsters
        /// ignores input unless it is Running.
        /// </summary>
        public GameStateType GameState = GameStateType.UnStart;

        private HMBasicGameMainPlayer m_gameMainPlayer;
        private ElmeTiaGameCoreHandler m_HMGameCoreHandler = new ElmeTiaGameCoreHandler();
        /// <summary>
        /// Holds spawn requests between the message handlers that enqueue them and Tick, which
        /// drains them.
        /// </summary>
        private GameMonsterSpawnHandler m_gameMSH = new GameMonsterSpawnHandler();

        private cmd.GameConfig m_gameConfig;
        private Dictionary<int, cmd.MonsterItem> m_monsterItemMaps;
        private Dictionary<int, cmd.EmplacementItem> m_EmplacementItemMaps;
        /// <summary>
        /// Largest maxMulti among the configured monster kinds, never below the global default. See
        /// SetMonsterItemList.
        /// </summary>
        private int m_maxMonsterMult;

        public bool IsGameRunning()
        {
            return GameStateType.Running == GameState;
        }

        public ElmeTiaGameCoreHandler HMGameCoreHandler
        {
            get
            {
                return m_HMGameCoreHandler;
            }
        }

        public IMainGamePlayer IMainGamePlayer
        {
            get
            {
                return m_gameMainPlayer;
            }
        }


        public HMBasicGameMainPlayer MainPlayer
        {
            get
            {
                return m_gameMainPlayer;
            }
        }

        public cmd.GameConfig GameConfig
        {
            get
            {
                return m_gameConfig;
            }
        }

        public int MaxMonsterMult
        {
            get
            {
                return m_maxMonsterMult;
            }
        }

        public void StartGame(cmd.GameConfig gameConfig)
        {
            AudioManager.Instance.PlayMusic(AudioManager.Instance.GameplayMusic);
            SetGameConfig(gameConfig);
            m_gameMSH.Init();
            m_HMGameCoreHandler.Init();

            //初始化MainPlayer
            m_gameMainPlayer = m_HMGameCoreHandler.GameMap.gameObject.GetComponent<HMBasicGameMainPlayer>();
            if (null == m_gameMainPlayer)
            {
                m_gameMainPlayer = m_HMGameCoreHandler.GameMap.gameObject.AddComponent<HMBasicGameMainPlayer>();
            }

            // The config must list at least one emplacement, because the first one's ID is the
            // player's starting emplacement.
            m_gameMainPlayer.Init(m_gameConfig.emplaceList[0].emplacementID, m_gameConfig.minBullet);
            GameState = GameStateType.Running;
            // Tick is registered last, after the state and lookup tables are ready, because it
            // reads the monster table.
            AppMain.Instance.OnFixedUpdateEvent.AddListener(Tick);

            DebugHelper.Log("GameManager Init");
        }

        public void EndGame()
        {
            DebugHelper.LogWarning("EndGame");
            // Unhooking Tick before clearing means no fixed update runs against the tables nulled
            // below.
            AppMain.Instance.OnFixedUpdateEvent.RemoveListener(Tick);
            GameState = GameStateType.UnStart;
            m_gameMSH.Clear();
            if (null != m_gameMainPlayer)
            {
                // Only the component is destroyed. The map object stays, so a later StartGame adds
                // a fresh component.
                GameObject.Destroy(m_gameMainPlayer);
            }
            m_gameConfig = null;
            m_monsterItemMaps = null;
            m_EmplacementItemMaps = null;
            m_HMGameCoreHandler.ClearAllMonsters();
            m_HMGameCoreHandler.GameResHandler.RecycleAll();
            m_HMGameCoreHandler.Clear();
        }

        public void SetMonsterSpawn(List<cmd.Monster> monsters)
        {
            AddSpawnMonsters(monsters);
        }

        public void SetGameScene(cmd.GameScense gameScense)
        {
            // Scene 0 keeps the default -1 live time and honours hold time. Any other scene passes
            // lastScenseTime as the forced live time and ignores hold time. Both flag every
            // current monster to disappear.
            if (0 == gameScense.scenseID)
            {
                AddSpawnMonsters(gameScense.list, -1, -1.0f, false, true);
            }
            else
            {
                AddSpawnMonsters(gameScense.list,gameScense.lastScenseTime, -1.0f, true, true);
            }
        }

        public void SetSwitchScene(cmd.SwitchScene switchScene, float otherWaitTime)
        {
            // The server's maxLiveTime becomes the forced live time, and the caller's wait is
            // stored in each request.
            AddSpawnMonsters(switchScene.monsterList, switchScene.maxLiveTime, otherWaitTime, true, true);
            AudioManager.Instance.PlaySoundEffect(AudioManager.Instance.MouseReadyGO);
            AudioManager.Instance.PlayMusic(AudioManager.Instance.MouseFormMusic);
        }
        /// <summary>
        /// 波长结束
        /// </summary>
        public void SetSceneEnd()
        {
            AudioManager.Instance.PlayMusic(AudioManager.Instance.GameplayMusic);
        }

        public void CatchMonster(cmd.CatchMonster catchMonster)
        {
            UIBasicGamePage pageBasicGame = UIManager.Instance.GetUI("UI/BasicGame/UIBasicGamePage") as UIBasicGamePage;
            // Stays zero when the page is not found, so catch and drop effects still get a
            // position.
            Vector3 chairUIPos = Vector3.zero;
            if (null != pageBasicGame)
            {
                chairUIPos = pageBasicGame.GetChairUIMainWorldPosByID(catchMonster.chairID);
            }
            m_HMGameCoreHandler.CatchMonster(catchMonster.monster.monsterID, catchMonster.present, catchMonster.chairID, catchMonster.score,
                catchMonster.monster.monsterKindID, catchMonster.multi, chairUIPos);
            // Each dropped item is reported separately with the same seat and UI position as the
            // catch.
            for (int i = 0; i < catchMonster.itemList.Count; i++)
            {
                m_HMGameCoreHandler.GetDropItem(catchMonster.monster.monsterID, catchMonster.itemList[i].itemID, catchMonster.itemList[i].stack,
                catchMonster.chairID, chairUIPos);
            }
        }

        /// <param name="userFire"></param>
        /// <param name="isMainplayer"> false 其他玩家</param>
        public void UserHit(cmd.UserFire userFire, bool isMainplayer = false)
        {
            m_HMGameCoreHandler.UserHit(userFire.pathID, userFire.chairID, userFire.lockMonsterID, userFire.bulletMultiple, isMainplayer);
        }

        public void SetHammer(cmd.ChangeBullet changeBullet)
        {
            m_HMGameCoreHandler.SetHammer(changeBullet.chairID, changeBullet.bulletMultiple, m_gameMainPlayer);
        }

        public int GetMinBulletMult()
        {
            if (null != m_gameConfig)
            {
                return m_gameConfig.minBullet;
            }
            // Fixed fallback used when no config is loaded, that is, before StartGame or after
            // EndGame.
            return 1000;
        }

        public void Tick()
        {
            // This check comes before the table guard, so a forced disappearance runs even when no
            // monster kinds are configured.
            if (m_gameMSH.HasForceDisappearAllMonster)
            {
                m_HMGameCoreHandler.DisappearAllMonster();
            }

            // On this early return the queue is not erased, so pending requests wait for a later
            // tick.
            if (null == m_monsterItemMaps || 0 >= m_monsterItemMaps.Count)
            {
                return;
            }

            List<GameMonsterSpawnHandler.MonsterSpawnRequest> msrs = m_gameMSH.MSRs;
            for (int i = 0; i < msrs.Count; i++)
            {
                if (null != msrs[i].Monster)
                {
                    int monsterKindID = msrs[i].Monster.MonsterKindID;
                    // Every queued kind must appear in the config's monster list, or the
                    // dictionary indexer throws KeyNotFoundException.
                    m_HMGameCoreHandler.SpawnMonster(msrs[i].Monster, CallBackSetSpawnMonsterData, m_monsterItemMaps[monsterKindID].holdTime, m_monsterItemMaps[monsterKindID].liveTime,
                        msrs[i].ForceLiveTime, msrs[i].OtherWaitTime, msrs[i].IsIgnoreHoldTime);
                }
            }
            // The queue is erased after the loop, so each request is handed to SpawnMonster in
            // exactly one tick.
            m_gameMSH.EraseAllMSR();
        }

        private void SetGameConfig(cmd.GameConfig gameConfig)
        {
            m_gameConfig = gameConfig;
            SetMonsterItemList(gameConfig.monsterList);
            SetEmplacementItemList(gameConfig.emplaceList);
        }

        private List<GameMonsterSpawnHandler.SpawnMonster> ConvertMonsterList(List<cmd.Monster> monsters)
        {
            List<GameMonsterSpawnHandler.SpawnMonster> spawnMonsters = new List<GameMonsterSpawnHandler.SpawnMonster>();
            for (int i = 0; i < monsters.Count; i++)
            {
                spawnMonsters.Add(ConvertMonster(monsters[i]));
            }
            return spawnMonsters;
        }

        private GameMonsterSpawnHandler.SpawnMonster ConvertMonster(cmd.Monster monster)
        {
            return new GameMonsterSpawnHandler.SpawnMonster()
            {
                MonsterKindID = monster.monsterKindID,
                MonsterID = monster.monsterID,
                UsedTime = monster.usedTime,
                PathID = monster.pathID
            };
        }

        /// <summary>
        /// Requests arriving after EndGame or with a null list are dropped. The -1 defaults are
        /// passed through to the queue unchanged.
        /// </summary>
        private void AddSpawnMonsters(List<cmd.Monster> monsters, int forceLiveTime = -1, float otherWaitTime = -1, bool isIgnoreHoldTime = false, bool isForceDisappearAllMonster = false)
        {
            if (GameStateType.Running != GameState || null == monsters)
            {
                return;
            }
            m_gameMSH.EnqueueMSR(ConvertMonsterList(monsters), forceLiveTime, otherWaitTime, isIgnoreHoldTime, isForceDisappearAllMonster);
        }

        /// <summary>
        /// Passed to SpawnMonster as a callback. Gives the spawned monster a MonoBasicMonsterItem,
        /// adding one if missing, and fills it with its kind's config.
        /// </summary>
        private void CallBackSetSpawnMonsterData(VMonster vMonster)
        {
            MonoBasicMonsterItem monoMosterItem = vMonster.GetComponent<MonoBasicMonsterItem>();
            if (null == monoMosterItem)
            {
                monoMosterItem = vMonster.gameObject.AddComponent<MonoBasicMonsterItem>();
            }
            monoMosterItem.SetData(m_monsterItemMaps[vMonster.MonsterKindID]);
        }

        private void SetMonsterItemList(List<cmd.MonsterItem> monsterItems)
        {
            m_monsterItemMaps = new Dictionary<int, cmd.MonsterItem>();
            // The maximum starts at the global default and only rises. With a default of 100 and
            // items of 50 and 300, it ends at 300.
            m_maxMonsterMult = GlobalConfigDataManager.Instance.DefaultMonsterMaxMult;
            for (int i = 0; i < monsterItems.Count; i++)
            {
                // Dictionary.Add throws on a repeated monsterKindID, so kind IDs in the config
                // must be unique.
                m_monsterItemMaps.Add(monsterItems[i].monsterKindID, monsterItems[i]);
                if (monsterItems[i].maxMulti > m_maxMonsterMult)
                {
                    m_maxMonsterMult = monsterItems[i].maxMulti;
                }
            }
            DebugHelper.Log("++++++++++++++Data Config SetMonsterItemList, {0}", m_monsterItemMaps.Count);
        }

        private void SetEmplacementItemList(List<cmd.EmplacementItem> emplacementItems)
        {
            m_EmplacementItemMaps = new Dictionary<int, cmd.EmplacementItem>();
            for (int i = 0; i < emplacementItems.Count; i++)
            {
                // As with monster kinds, a repeated emplacementID makes Add throw, so emplacement
                // IDs must be unique.
                m_EmplacementItemMaps.Add(emplacementItems[i].emplacementID, emplacementItems[i]);
            }
            DebugHelper.Log("++++++++++++++Data Config SetEmplacementItemList, {0}", m_EmplacementItemMaps.Count);
        }
    }
}
