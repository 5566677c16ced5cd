/*
 * Runs one farm visit over the FarmGameMap found on the background. SetConfig must come before
 * OpenFarm or DigNewHoles, because the exp table is read from that config. OpenFarm resets the
 * state, initialises the holes from the exp entry for the farm's exp, adds a click handler if one
 * is missing, shows the background and subscribes to feed selection. CloseFarm unsubscribes,
 * resets the holes and destroys the click handler. A feed-select message enters FeedMonster and
 * highlights the holes; TryExitFeedMonster returns to Normal.
 */
using System.Collections.Generic;
using UnityEngine;
using loginServer.farm.s2c;
using ElmeTia.ClientServices;
using SysaRix;

namespace ElmeTia.Farm {
    public class GameplayFarm {
        /// <summary>
        /// Both add messages carry the amount first and the hole's world position second.
        /// </summary>
        public const string MSG_FarmGameAddExp = "Farm.GameplayFarm.MSG_FarmGameAddExp";
        public const string MSG_FarmGameAddWeight = "Farm.GameplayFarm.MSG_FarmGameAddWeight";

        public const string MSG_ExitFeedMonsterState = "Farm.GameplayFarm.MSG_ExitFeedMonsterState";

        bool m_isSelfFarm;
        public bool IsSelfFarm {
            get {
                return m_isSelfFarm;
            }
        }
        FarmGameMap m_farmGameMap;
        public FarmGameMap FarmGameMap {
            get {
                return m_farmGameMap;
            }
        }
        FarmConfig m_farmConfig;
        HMFarmMainPlayer m_hmFarmMainPlayer;
        EState m_state = EState.Normal;
        public EState State {
            get {
                return m_state;
            }
        }

        public void SetConfig(FarmConfig farmConfig) {
            m_farmConfig = farmConfig;
        }
        /// <summary>
        /// The exp entry's holeID list gives the open holes. With no exp entries the map is not
        /// initialised and the holes keep their previous state.
        /// </summary>
        public void OpenFarm(bool isSelfFarm, loginServer.farm.s2c.Farm farm, List<UserMonster> userMonsters) {
            m_isSelfFarm = isSelfFarm;
            // A new visit always starts in Normal, whatever state the previous one ended in.
            m_state = EState.Normal;
            SysaRix.EG_Debuger.DebugHelper.Log("isSelfFarm {0}", m_isSelfFarm);
            // The map component is fetched again on each open, so the reference follows
            // BGManager's current map object.
            m_farmGameMap = BGManager.Instance.FarmGameMap.GetComponent<FarmGameMap>();
            // Reads m_farmConfig.expList, so SetConfig must have run first.
            Exp exp = FarmGameUtil.GetMessageExpByExp(farm.exp, m_farmConfig);
            if (null != exp) {
                m_farmGameMap.Init(exp.holeID, userMonsters);
            }
            // An existing handler is reused so that only one click handler sits on the map object.
            m_hmFarmMainPlayer = m_farmGameMap.gameObject.GetComponent<HMFarmMainPlayer>();
            if (null == m_hmFarmMainPlayer) {
                m_hmFarmMainPlayer = m_farmGameMap.gameObject.AddComponent<HMFarmMainPlayer>();
            }
            Singleton<ViewFactoryHelpManager>.Instance.ShowSceneBG("SceneBG_FarmGameMap");
            AddListeners();
        }
        /// <summary>
        /// Uses m_farmGameMap, so it is only valid after OpenFarm.
        /// </summary>
        public void CloseFarm() {
            RemoveListeners();
            m_farmGameMap.WaitDigAllHole();
            if (null != m_hmFarmMainPlayer) {
                GameObject.Destroy(m_hmFarmMainPlayer);
            }
        }
        /// <summary>
        /// Passes the whole hole list of the entry for the new exp, not only the holes added since
        /// the last call.
        /// </summary>
        public void DigNewHoles(loginServer.farm.s2c.Farm farm) {
            Exp exp = FarmGameUtil.GetMessageExpByExp(farm.exp, m_farmConfig);
            if (null != exp) {
                m_farmGameMap.DigNewHoles(exp.holeID);
            }
        }
        public void AddMonster(UserMonster userMonster) {
            m_farmGameMap.AddMonster(userMonster);
        }
        public void RemoveMonster(int monsterID, int holeID) {
            m_farmGameMap.RemoveMonster(monsterID, holeID);
        }
        /// <summary>
        /// Outside FeedMonster this does nothing, so misses on the map post no exit message in
        /// Normal state.
        /// </summary>
        public void TryExitFeedMonster() {
            if (EState.FeedMonster == m_state) {
                MessageCenterExtensions.PostTypeMessage(MSG_ExitFeedMonsterState, null);
                EnterNormalState(null);
            }
        }
        public void FeedMonster(int holeID, int addExp, int addW) {
            // For an out-of-range hole this is Vector3.zero, and the messages still go out.
            Vector3 pos = m_farmGameMap.GetHolePosByID(holeID);
            MessageCenterExtensions.PostTypeMessage(MSG_FarmGameAddExp, addExp, pos);
            MessageCenterExtensions.PostTypeMessage(MSG_FarmGameAddWeight, addW, pos);
        }

        void AddListeners() {
            MessageCenterExtensions.AddTypeObserver("Farm.ViewFeedEntity.MSG_FeedSelect", EnterFeedMonsterState);
        }

        void RemoveListeners() {
            MessageCenterExtensions.RemoveTypeObserver("Farm.ViewFeedEntity.MSG_FeedSelect", EnterFeedMonsterState);
        }

        /// <summary>
        /// The message arguments are ignored; any feed selection enters the feeding state.
        /// </summary>
        void EnterFeedMonsterState(params object[] args) {
            m_state = EState.FeedMonster;
            m_farmGameMap.HighLightFilterMonstersWithWeight();
        }

        void EnterNormalState(params object[] args) {
            m_state = EState.Normal;
            m_farmGameMap.CloseHighLightFilterMonsters();
        }

        public enum EState : int {
            Normal = 0,

            FeedMonster
        }
    }

}
