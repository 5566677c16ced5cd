/*
 * Drives the client side of a hammer-and-monster table. It places monster views on map paths,
 * plays hammer hits, catches, item drops and coin effects, and applies score and gift-coin changes
 * to the room's user records. Live monsters are kept in a dictionary keyed by monster ID, while
 * GameMap holds them by path. Each spawned monster calls RemoveMonster on release, so the two stay
 * in step. Score changes are written to RoomContextManager's user info and then announced through
 * the static events. Init must run before any method that uses the map, and Clear undoes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SysaRix;
using SysaRix.EG_Debuger;
using SysaRix.EG_Unity.RecyclablePool;
using ElmeTia.ClientServices;
using ElmeTia.Module;


namespace ElmeTia.Game
{

    public class ElmeTiaGameCoreHandler
    {

        /// <summary>
        /// Static, so every handler instance and every listener shares these events. The argument
        /// is the ID of the user whose score changed, and listeners read the new value from the
        /// room records.
        /// </summary>
        public static EGMessageEvent<long> OnUserScoreChangeEvent = new EGMessageEvent<long>();
        /// <summary>
        /// Carries the chair ID and the amount added, not the new total.
        /// </summary>
        public static EGMessageEvent<int, long> OnUserGiftCoinChangeEvent = new EGMessageEvent<int, long>();
        /// <summary>
        /// Raised only for low-multiplier catches. It carries the coin amount, the world position
        /// of the monster's hole and the receiving chair.
        /// </summary>
        public static EGMessageEvent<long, UnityEngine.Vector3, int> OnShowCoinEvent = new EGMessageEvent<long, UnityEngine.Vector3, int>();
        /// <summary>
        /// Arguments are the user ID, the hammer kind ID and the bullet multiplier, and only for a
        /// player other than the main user.
        /// </summary>
        public static EGMessageEvent<long, int, int> OnHammerInfoChangeEvent = new EGMessageEvent<long, int, int>();

        /// <summary>
        /// Set only by Init; most methods dereference it without a null check.
        /// </summary>
        private GameMap m_gameMap;
        public GameMap GameMap { get { return m_gameMap; } }

        /// <summary>
        /// Live monster views keyed by server monster ID; entries leave through RemoveMonster or
        /// ClearAllMonsters.
        /// </summary>
        private Dictionary<int, VMonster> m_vMonsterMap = new Dictionary<int, VMonster>();
        public Dictionary<int, VMonster> VMonsterMap {  get { return m_vMonsterMap; } }

        /// <summary>
        /// Collects the hammers, pop effects and flying coins spawned here so they can be recycled
        /// together.
        /// </summary>
        private ElmeTiaGameResHandler m_hmGameResHandler = new ElmeTiaGameResHandler();
        public ElmeTiaGameResHandler GameResHandler { get { return m_hmGameResHandler; } }


        public void Init()
        {
            // GameObject.Find returns null when no active object named GameMap exists, so the
            // scene must contain one before Init is called.
            m_gameMap = UnityEngine.GameObject.Find("GameMap").GetComponent<GameMap>();
            m_gameMap.Init();

            m_vMonsterMap.Clear();
        }

        public void Clear()
        {
            // Monsters are released first while the map still exists, then the map is cleared; the
            // null check lets Clear run even if Init never did.
            ClearAllMonsters();
            if (null != m_gameMap)
            {
                m_gameMap.Clear();
            }


        }

        /// <summary>
        /// Handles a server catch result. If the monster is still known, it is flagged dead first
        /// so UserHit no longer spawns hammers on it. An unknown monster ID still credits the coins
        /// but shows no effect and starts no death.
        /// </summary>
        public void CatchMonster(int pMonsterID, long giftCoin, int chairID, long scoreCoin, int pMonsterKindID, int multi, UnityEngine.Vector3 pTargetP)
        {
            VMonster vmonster = null;
            if (m_vMonsterMap.TryGetValue(pMonsterID, out vmonster))
            {
                vmonster.IsAlive = false;
            }

            // A positive gift coin takes only the gift path, with no catch effect. Otherwise
            // scoreCoin is credited and GenCatchMouseEffect chooses the effect by multiplier.
            if (0 < giftCoin)
            {
                AddUserGiftCoin(chairID, giftCoin);
            }
            else
            {
                AddUserScore(chairID, scoreCoin);

                if (null != vmonster)
                {
                    GenCatchMouseEffect(m_gameMap.GetHolePos( vmonster.PathID), pMonsterKindID, scoreCoin, chairID, multi, pTargetP);
                }
            }

            if (null != vmonster)
            {
                vmonster.IsAlive = false;
                vmonster.StartDead();
            }
        }

        /// <summary>
        /// Shows a dropped item flying from the monster's hole to pTargetP for every chair, but
        /// adds it to the bag only when the chair is the main user's.
        /// </summary>
        public void GetDropItem(int pMonsterID, int itemID, int itemAddStack,int chairID, UnityEngine.Vector3 pTargetP)
        {
            VMonster vmonster = null;
            // Stays at the world origin when the monster ID is unknown, so in that case the drop
            // starts near the origin.
            UnityEngine.Vector3 cachePos = UnityEngine.Vector3.zero;
            if (m_vMonsterMap.TryGetValue(pMonsterID, out vmonster))
            {
                cachePos = m_gameMap.GetHolePos(vmonster.PathID);
            }


            bool isMainUser = chairID == RoomContextManager.Instance.MainUserInfo.chairID;
            UnityEngine.GameObject dropItemGo = ViewFactory.InstanceView(GlobalConfigDataManager.Instance.BagItemConfig.DropItemResPath, GlobalConfigDataManager.Instance.BagItemConfig.DropItemResPath);
            if (null != dropItemGo)
            {
                // Offset 0.8 along x with up to ±0.1 jitter on x and y, and z fixed at 8 below the
                // hole's z.
                dropItemGo.transform.position = cachePos + new UnityEngine.Vector3(0.8f + UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), -8);
                dropItemGo.GetComponent<VDropItem>().Run(pTargetP, itemID);
            }

            if (isMainUser)
            {
                ModuleManager.Instance.GetModule<BagItemModule>().AddItemStack(itemID, itemAddStack);
            }
        }

        /// <summary>
        /// Adds to the chair's score at the main user's table. A negative starting score is logged
        /// as a warning rather than a normal line, but the add still happens. Example: a score of
        /// 500 with addScore 120 becomes 620, and OnUserScoreChangeEvent fires with that user's ID.
        /// </summary>
        public void AddUserScore(int chairID, long addScore)
        {
            var userInfo = RoomContextManager.Instance.GetUserInfoByChairID(RoomContextManager.Instance.GetMainUserTableID(), chairID);
            if (null != userInfo)
            {
                if (userInfo.score < 0)
                {
                    SysaRix.EG_Debuger.DebugHelper.LogWarning("AddUserScore {0} add {1}, UserID: {2} GameID: {3}, TableID {4}, ChairID {5}", userInfo.score, addScore, userInfo.userID, userInfo.gameID, userInfo.tableID, chairID);
                }
                else
                {
                    SysaRix.EG_Debuger.DebugHelper.Log("AddUserScore {0} add {1}, UserID: {2} GameID: {3}, TableID {4}, ChairID {5}", userInfo.score, addScore, userInfo.userID, userInfo.gameID, userInfo.tableID, chairID);
                }                
                userInfo.score += addScore;
                OnUserScoreChangeEvent.Invoke(userInfo.userID);
            }
            else
            {
                // No user sits in that chair, so nothing changes and no event fires.
                SysaRix.EG_Debuger.DebugHelper.Log("AddUserScore, chairID: {0}, addScore: {1}", chairID, addScore);
            }
        }

        /// <summary>
        /// Unlike score changes, the event here carries the chair and the delta. A missing user
        /// leaves everything unchanged, and only the log line remains.
        /// </summary>
        public void AddUserGiftCoin(int chairID, long addGiftCoin)
        {
            SysaRix.EG_Debuger.DebugHelper.Log("AddUserGiftCoin, chairID: {0}, addGiftCoin: {1}", chairID, addGiftCoin);

            var userInfo = RoomContextManager.Instance.GetUserInfoByChairID(RoomContextManager.Instance.GetMainUserTableID(), chairID);
            if (null != userInfo)
            {
                userInfo.present += addGiftCoin;
                OnUserGiftCoinChangeEvent.Invoke(chairID, addGiftCoin);
            }
        }

        /// <summary>
        /// Plays one hammer hit on a path. For any chair other than the main user's, pBulletMult is
        /// subtracted from that user's score locally and their hammer info is refreshed; the main
        /// user's score is not touched here. The hammer appears only when the path's monster is
        /// alive and its ID matches pLockMonsterID, so a hit aimed at a monster that has since been
        /// replaced is ignored.
        /// </summary>
        public void UserHit(int pPathID, int pChairID, int pLockMonsterID, int pBulletMult, bool isMainplayer=false)
        {
            if (null == m_gameMap)
            {
                return;
            }


            VMonster vmonster = m_gameMap.GetVMonster(pPathID);
            VHammer vhammer = null;
            // Despite the name, this holds the hammer kind ID for the hitting chair. It stays 1
            // when another chair has no user info.
            int mainUserVIPLV = 1;
            if (pChairID != RoomContextManager.Instance.MainUserInfo.chairID)
            {
                var anotherUserInfo = RoomContextManager.Instance.GetUserInfoByChairID(RoomContextManager.Instance.MainUserInfo.tableID, pChairID);
                if (null != anotherUserInfo)
                {
                    if(anotherUserInfo.score < 0)
                    {
                        SysaRix.EG_Debuger.DebugHelper.LogWarning("UserHit {0} BulletMult {1}, UserID: {2} GameID: {3}, Table {4}, ChairID {5}", anotherUserInfo.score, pBulletMult, anotherUserInfo.userID, anotherUserInfo.gameID, anotherUserInfo.tableID, pChairID);
                    }
                    else
                    {
                        SysaRix.EG_Debuger.DebugHelper.Log("UserHit {0} BulletMult {1}, UserID: {2} GameID: {3}, Table {4}, ChairID {5}", anotherUserInfo.score, pBulletMult, anotherUserInfo.userID, anotherUserInfo.gameID, anotherUserInfo.tableID, pChairID);
                    }


                    // Example: a score of 1000 with pBulletMult 10 becomes 990 before the event
                    // fires.
                    anotherUserInfo.score -= pBulletMult;
                    OnUserScoreChangeEvent.Invoke(anotherUserInfo.userID);
                    mainUserVIPLV = GlobalConfigDataManager.Instance.GetHammerKindIDByVIPLv(anotherUserInfo.memberOrder);
                    RoomContextManager.Instance.SetChairUserBulletMult(pChairID, pBulletMult);
                    OnHammerInfoChangeEvent.Invoke(anotherUserInfo.userID, mainUserVIPLV, pBulletMult);
                }
            }
            else
            {
                mainUserVIPLV = GlobalConfigDataManager.Instance.GetHammerKindIDByVIPLv(RoomContextManager.Instance.MainUserInfo.memberOrder);
            }

            if (null != vmonster && vmonster.IsAlive && pLockMonsterID == vmonster.MonsterID)
            {
                // The hammer view is registered before use so RecycleAll can return it later.
                vhammer = ViewFactoryHelpManager.Instance.GetHammerInstanceView(mainUserVIPLV).GetComponent<VHammer>();
                m_hmGameResHandler.AddViewRef(vhammer);
                vhammer.MonsterID = pLockMonsterID;

                UnityEngine.Vector3 pathPos = m_gameMap.GetHolePos(pPathID);
                vhammer.transform.position = pathPos + GlobalConfigDataManager.Instance.HammerHoleOffset;                
                vhammer.InitView(isMainplayer);
                vhammer.GetComponent<VHammer>().StartHit();

                vmonster.Damage();
            }
        }

        /// <summary>
        /// Applies a new bet multiplier for a chair. The main user's multiplier goes through
        /// mainGamePlayer, while anyone else's is stored in the room context and announced. pMult
        /// is cast to int for both the player call and the event, and an empty chair is ignored.
        /// </summary>
        public void SetHammer(int pChairID, long pMult,IMainGamePlayer mainGamePlayer)
        {

            var gameResUserInfo = RoomContextManager.Instance.GetUserInfoByChairID(RoomContextManager.Instance.GetMainUserTableID(), pChairID);

            if (gameResUserInfo == null)
            {
                return;
            }

            // Compared by user ID, not by chair ID.
            if(gameResUserInfo.userID == RoomContextManager.Instance.MainUserInfo.userID)
            {
                mainGamePlayer.SetBulletMultiple((int)pMult);
            }
            else
            {
                RoomContextManager.Instance.SetChairUserBulletMult(gameResUserInfo.chairID, pMult);
                OnHammerInfoChangeEvent.Invoke(gameResUserInfo.userID, GlobalConfigDataManager.Instance.GetHammerKindIDByVIPLv(gameResUserInfo.memberOrder), (int)pMult);
            }
        }

        /// <summary>
        /// Listener for each monster's release event. It removes the monster from the map by path
        /// and from the dictionary; a missing ID leaves the dictionary unchanged.
        /// </summary>
        public void RemoveMonster(int monsterID, int pathID)
        {
            m_gameMap.RemoveMonster(monsterID, pathID);
            m_vMonsterMap.Remove(monsterID);
        }

        /// <summary>
        /// Random.Range with int bounds excludes the upper one. An empty dictionary therefore
        /// yields index 0 and the check returns null; otherwise each live monster is equally
        /// likely.
        /// </summary>
        public VMonster GetRandomVMonster()
        {
            List<VMonster> allVmonsterList = m_vMonsterMap.Values.ToList<VMonster>();
            int index = UnityEngine.Random.Range(0, allVmonsterList.Count);
            if (index < allVmonsterList.Count)
            {
                return allVmonsterList[index];
            }
            return null;
        }

        /// <summary>
        /// Overwrites the score instead of adding to it, and fires the same event as AddUserScore.
        /// </summary>
        public void SetUserScore(int chairID, long newScore)
        {
            SysaRix.EG_Debuger.DebugHelper.Log("SetUserScore, chairID: {0}, mewScore: {1}", chairID, newScore);

            var userInfo = RoomContextManager.Instance.GetUserInfoByChairID(RoomContextManager.Instance.GetMainUserTableID(), chairID);
            if (null != userInfo)
            {
                userInfo.score = newScore;
                OnUserScoreChangeEvent.Invoke(userInfo.userID);
            }
        }

        /// <summary>
        /// Asks each live monster to force its disappearance; entries stay in the dictionary here.
        /// </summary>
        public void DisappearAllMonster()
        {
            foreach(var pair in m_vMonsterMap)
            {
                if(null != pair.Value)
                {
                    pair.Value.ForceDisappear();
                }
            }
        }

        /// <summary>
        /// Creates and configures a monster view, then hands it to the map on its path. Null
        /// requests and IDs already in the dictionary are ignored, so repeated spawn messages do
        /// not duplicate a monster.
        /// </summary>
        public void SpawnMonster(GameMonsterSpawnHandler.SpawnMonster monsterToSpawn, Action<VMonster> callbackSetMonsterData, int holdTime, int liveTime, int forceLiveTime = -1, float otherWaitTime = -1, bool isIgnoreHoldTime=false)
        {
            if (null == monsterToSpawn)
            {
                return;
            }
            if (m_vMonsterMap.ContainsKey(monsterToSpawn.MonsterID))
            {
                return;
            }

            UnityEngine.GameObject vMonsterGo = ViewFactoryHelpManager.Instance.GetMonsterInstanceView(monsterToSpawn.MonsterKindID);
            // The view is deactivated before any of its fields are set.
            vMonsterGo.SetActive(false);
            VMonster vmonster = vMonsterGo.GetComponent<VMonster>();
            vmonster.MonsterKindID = monsterToSpawn.MonsterKindID;
            vmonster.MonsterID = monsterToSpawn.MonsterID;
            vmonster.usedTimeS = monsterToSpawn.UsedTime;
            vmonster.ForceLiveTime = forceLiveTime;
            vmonster.holdTime = holdTime;
            vmonster.liveTime = liveTime;
            // Wiring RemoveMonster here lets a released monster drop out of both the map and the
            // dictionary.
            vmonster.OnMonsterReleaseEvent.AddListener(RemoveMonster);

            if (null != callbackSetMonsterData)
            {
                // Runs after the values above are set, so the callback can override any of them.
                callbackSetMonsterData(vmonster);
            }


            m_gameMap.AddMonster(vmonster, monsterToSpawn.PathID, otherWaitTime, isIgnoreHoldTime);
            // Keyed by vmonster.MonsterID as it stands after the callback.
            m_vMonsterMap.Add(vmonster.MonsterID, vmonster);

            SysaRix.EG_Debuger.DebugHelper.Log("<Game>, SpawnMonsters, MonsterID: {0}, forceLiveTime {1}, otherWaitTime {2}, isIgnoreHoldTime {3}", vmonster.MonsterID, forceLiveTime, otherWaitTime, isIgnoreHoldTime);

        }

        public void ClearAllMonsters()
        {
            // Works from a copy of the values so the dictionary is not enumerated while views are
            // released. The dictionary is cleared at the end whether or not release listeners
            // already removed entries.
            List<VMonster> vmsList = m_vMonsterMap.Values.ToList();

            SysaRix.EG_Debuger.DebugHelper.Log("<Game>, vms has monsterCount {0}", vmsList.Count);

            while (vmsList.Count > 0)
            {
                VMonster vm = vmsList[vmsList.Count - 1];
                SysaRix.EG_Debuger.DebugHelper.Log("<Game>, Clear MonsterID {0}", vm.MonsterID);
                vmsList.RemoveAt(vmsList.Count - 1);
                // Items are taken from the end of the copy, so monsters are released in reverse of
                // the values' order.
                ViewFactory.ReleaseView(vm);
            }
            m_vMonsterMap.Clear();
        }


        /// <summary>
        /// Chooses the catch effect by multiplier. Above 100 the phone vibrates and the pop effect
        /// plays; from 30 to 100 only the pop effect plays; below 30 a coin burst plays only if
        /// coinNumber is positive. Example: mult 50 gives a pop without vibration, mult 10 with 200
        /// coins gives the coin event, a sound and five flying coins, and mult 10 with 0 coins
        /// shows nothing.
        /// </summary>
        private void GenCatchMouseEffect(UnityEngine.Vector3 genPos, int monsterKindID, long coinNumber, int targetChairID, int mult, UnityEngine.Vector3 targetP)
        {
            if (mult > 100)
            {
                AudioManager.Instance.PhoneVibrate();
                GenPopMouseEffect(coinNumber, targetChairID, mult, monsterKindID);
                return;
            }
            else if (mult <= 100 && mult >= 30)
            {
                GenPopMouseEffect(coinNumber, targetChairID, mult, monsterKindID);
            }
            else if(0<coinNumber)
            {
                OnShowCoinEvent.Invoke(coinNumber, genPos, targetChairID);
                AudioManager.Instance.PlaySoundEffect(AudioManager.Instance.SmallMCatch);
                GenCoinEffect(genPos, targetChairID, mult, targetP);
            }
        }

        private void GenPopMouseEffect(long coinNumber, int targetChairID, int mult, int monsterKindID)
        {
            // A failed instantiation skips the effect without registering anything.
            UnityEngine.GameObject fxCatchMouseGo = ViewFactory.InstanceView(GlobalConfigDataManager.FXPopMouseResPath, GlobalConfigDataManager.FXPopMouseResPath);
            if (null == fxCatchMouseGo)
            {
                return;
            }
            FX_CatchMouse fxDrop = fxCatchMouseGo.GetComponent<FX_CatchMouse>();
            m_hmGameResHandler.AddViewRef(fxDrop);
            fxDrop.StartShow(coinNumber, targetChairID, mult, monsterKindID);
        }

        private void GenCoinEffect(UnityEngine.Vector3 genPos, int targetChairID, int mult, UnityEngine.Vector3 targetP)
        {
            // Five coins per burst; any that fail to instantiate are skipped, not retried.
            int dropCount = 5;
            bool isMainUser = targetChairID == RoomContextManager.Instance.MainUserInfo.chairID;

            for (int i = 0; i < dropCount; ++i)
            {
                UnityEngine.GameObject animCoinView = ViewFactory.InstanceView(GlobalConfigDataManager.Instance.AnimCoinResPath, GlobalConfigDataManager.Instance.AnimCoinResPath);
                if (null == animCoinView)
                {
                    continue;
                }
                // Each coin starts 0.8 along x from the hole with ±0.5 x and ±0.3 y jitter, so the
                // burst spreads out.
                animCoinView.transform.position = genPos + new UnityEngine.Vector3(0.8f + UnityEngine.Random.Range(-0.5f, 0.5f), UnityEngine.Random.Range(-0.3f, 0.3f), -8);
                VAnimCoin vAnimCoin = animCoinView.GetComponent<VAnimCoin>();
                m_hmGameResHandler.AddViewRef(vAnimCoin);

                // Only the first coin gets true, and only when the catch belongs to the main user;
                // every other coin gets false.
                vAnimCoin.StartAnim(targetP, (((0 == i) ? isMainUser : false)));
            }
        }
    }
}
