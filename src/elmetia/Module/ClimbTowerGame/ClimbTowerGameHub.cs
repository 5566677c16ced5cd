/*
 * Drives one climb-tower level against the game server, from the entry request to teardown.
 * PlayLevel keeps the scene ID and tower, subscribes to menu messages and to the server messages,
 * then sends a GameOption. The GameConfig reply loads the level configuration and triggers an
 * InScene request, and only a successful InScene reply starts gameplay and opens the game UI.
 * While the level runs, the handlers pass each in-game server message to the GameplayClimbTower
 * singleton. EndLevel removes every subscription that PlayLevel added and closes the game UI.
 */
using SysaRix;
using SysaRix.Codec;
using SysaRix.EG_Unity.UI;
using gameServer.table.c2s;
using gameServer.tower.s2c;
using ElmeTia.UI;
using common.misc.s2c;
using ProtoDefine;
using SysaRix.EG_Debuger;
using ElmeTia.ClientServices;
using ElmeTia.GlobalUI;
using ElmeTia.Utils;
using UnityEngine;
using RetCode = tower.s2c.InScene.RetCode;

namespace ElmeTia.Module.ClimbTowerGame
{
    /// <summary>
    /// Holds per-level state between PlayLevel and the server callbacks, so only one level can be
    /// tracked at a time.
    /// </summary>
    public class ClimbTowerGameHub
    {
        /// <summary>
        /// Scene ID from PlayLevel, sent again in the InScene request once the configuration
        /// arrives.
        /// </summary>
        private int m_sceneID;
        /// <summary>
        /// Tower passed to InitConfig and to the countdown widget; the level-success and level-fail
        /// paths do not read it.
        /// </summary>
        private Tower m_tower;

        /// <summary>
        /// Must be paired with EndLevel, since a second call without it would register the same
        /// observers and proto listeners again.
        /// </summary>
        public void PlayLevel(int sceneID, Tower tower)
        {
            SysaRix.EG_Debuger.DebugHelper.Log("<ClimbTower> PlayLevel: {0}, {1}", sceneID, tower.sceneID);
            m_sceneID = sceneID;
            m_tower = tower;
            // These observers let the shared game page's menu and exit messages reach this hub;
            // EndLevel removes them.
            MessageCenter.Instance.AddTypeObserver("UIBasicGamePage.MSG_OpenGameMenu",OpenUIWndGameMenu);
            MessageCenter.Instance.AddTypeObserver("UIWndGameMenu.MSG_Exit",BackToClimbTowerPage);

            Singleton<ModuleManager>.Instance.GetModule<GameExchangeModule>().
                AskVipAwardInfos(GameExchangeModule.EAwardType.BenefitScoreCoin);
            
            // Each listener stays registered until EndLevel removes the same proto ID. Only the
            // first three pass true as the last argument.
            Singleton<GameServerOnlineManager>.Instance.AddProtoLisenter(ProtoDefine.PDUtils.GetUint(2, 1, 1), OnRsq0x020101, null, Utils.OnlineUtils.Never9999, true);
            Singleton<GameServerOnlineManager>.Instance.AddProtoLisenter(ProtoDefine.PDUtils.GetUint(2, 1, 2), OnRsq0x020102, null, Utils.OnlineUtils.Never9999, true);
            Singleton<GameServerOnlineManager>.Instance.AddProtoLisenter(ProtoDefine.PDUtils.GetUint(2, 1, 3), OnRsq0x020103, null, Utils.OnlineUtils.Never9999, true);
            Singleton<GameServerOnlineManager>.Instance.AddProtoLisenter(ProtoDefine.PDUtils.GetUint(2, 1, 4), OnRsq0x020104, null, Utils.OnlineUtils.Never9999, false);
            Singleton<GameServerOnlineManager>.Instance.AddProtoLisenter(ProtoDefine.PDUtils.GetUint(2, 1, 5), OnRsq0x020105, null, Utils.OnlineUtils.Never9999, false);
            Singleton<GameServerOnlineManager>.Instance.AddProtoLisenter(ProtoDefine.PDUtils.GetUint(2, 1, 6), OnRsq0x020106, null, Utils.OnlineUtils.Never9999, false);
            Singleton<GameServerOnlineManager>.Instance.AddProtoLisenter(ProtoDefine.PDUtils.GetUint(2, 1, 7), OnRsq0x020107, null, Utils.OnlineUtils.Never9999, false);
            Singleton<GameServerOnlineManager>.Instance.AddProtoLisenter(ProtoDefine.PDUtils.GetUint(2, 1, 8), OnRsq0x020108, null, Utils.OnlineUtils.Never9999, false);
            Singleton<GameServerOnlineManager>.Instance.AddProtoLisenter(ProtoDefine.PDUtils.GetUint(255, 0, 0), OnRsq0xff0000, null, Utils.OnlineUtils.Never9999, false);


            // The configuration reply on 2/1/1 is what moves entry forward, so this send is the
            // first step of the entry chain.
            var dodata = new GameOption()
            {
                isAllowLookon = true
            };
            // The key names the wait message, and OnRsq0x020101 closes it with the same key.
            GlobalUI.UIAPI.ShowDoingWaitMessage("正在进入", "gameServer.table.c2s.GameOption");
            Singleton<GameServerOnlineManager>.Instance.Send(ProtoDefine.PDUtils.GetUint(1, 2, 2), PBSerializer.NSerialize(dodata));
        }

        /// <summary>
        /// Order matters here: the listeners are removed before the gameplay ends, so no late
        /// server message reaches a level that has already stopped.
        /// </summary>
        public void EndLevel()
        {
            MessageCenter.Instance.RemoveTypeObserver("UIBasicGamePage.MSG_OpenGameMenu",OpenUIWndGameMenu);
            MessageCenter.Instance.RemoveTypeObserver("UIWndGameMenu.MSG_Exit",BackToClimbTowerPage);
            
            Singleton<GameServerOnlineManager>.Instance.RemoveProtoLisenter(ProtoDefine.PDUtils.GetUint(2, 1, 1));
            Singleton<GameServerOnlineManager>.Instance.RemoveProtoLisenter(ProtoDefine.PDUtils.GetUint(2, 1, 2));
            Singleton<GameServerOnlineManager>.Instance.RemoveProtoLisenter(ProtoDefine.PDUtils.GetUint(2, 1, 3));
            Singleton<GameServerOnlineManager>.Instance.RemoveProtoLisenter(ProtoDefine.PDUtils.GetUint(2, 1, 4));
            Singleton<GameServerOnlineManager>.Instance.RemoveProtoLisenter(ProtoDefine.PDUtils.GetUint(2, 1, 5));
            Singleton<GameServerOnlineManager>.Instance.RemoveProtoLisenter(ProtoDefine.PDUtils.GetUint(2, 1, 6));
            Singleton<GameServerOnlineManager>.Instance.RemoveProtoLisenter(ProtoDefine.PDUtils.GetUint(2, 1, 7));
            Singleton<GameServerOnlineManager>.Instance.RemoveProtoLisenter(ProtoDefine.PDUtils.GetUint(2, 1, 8));
            Singleton<GameServerOnlineManager>.Instance.RemoveProtoLisenter(ProtoDefine.PDUtils.GetUint(255, 0, 0));
            // Stops gameplay before its page and countdown widget are closed.
            Singleton<GameplayClimbTower>.Instance.EndLevel();
            Singleton<UIManager>.Instance.CloseWidget("UI/ClimbTowerGame/Game/UIWidgetClimbCountDown", null, true);

            Singleton<UIManager>.Instance.ClosePage("UI/BasicGame/UIBasicGamePage", null);
        }

        /// <summary>
        /// Second step of entry, called only from the configuration handler, so the gameplay
        /// already holds its config when the reply arrives.
        /// </summary>
        private void InScene()
        {
            var data = new tower.c2s.InScene()
            {
                sceneID = m_sceneID,
            };
            GlobalUI.UIAPI.ShowDoingWaitMessage("正在进入", "tower.c2s.InScene");
            // The reply comes back on the same ID 2/1/3 to OnRsq0x020103. The fail action is built
            // with the same key as the wait message.
            Singleton<GameServerOnlineManager>.Instance.SendWaitBack(ProtoDefine.PDUtils.GetUint(2, 1, 3), PBSerializer.NSerialize(data),
                ProtoDefine.PDUtils.GetUint(2, 1, 3),OnRsq0x020103 ,Utils.OnlineUtils.InstanceOnFailAction("tower.c2s.InScene"), Utils.OnlineUtils.NormalTimtOut);

        }

        /// <summary>
        /// Runs only after the server accepts the scene. The gameplay is started before the page
        /// that gets it as its argument is opened.
        /// </summary>
        private void RealStartLevel()
        {
            Singleton<ViewFactoryHelpManager>.Instance.ShowSceneBG("SceneBG_GameMapBasic");
            Singleton<GameplayClimbTower>.Instance.StartLevel();
            Singleton<UIManager>.Instance.OpenPage("UI/BasicGame/UIBasicGamePage", Singleton<GameplayClimbTower>.Instance);
            Singleton<UIManager>.Instance.OpenWidget("UI/ClimbTowerGame/Game/UIWidgetClimbCountDown", m_tower, true, false);
        }
        /// <summary>
        /// The optional argument lets this method serve as a MessageCenter observer; it is ignored.
        /// </summary>
        private void OpenUIWndGameMenu(object arg = null)
        {
            Singleton<UIManager>.Instance.OpenWindow("UI/BasicGame/UIWndGameMenu", false);
        }

        /// <summary>
        /// Leaves the level through the module and does not call EndLevel itself here.
        /// </summary>
        private void BackToClimbTowerPage(object arg = null)
        {
            Singleton<ModuleManager>.Instance.GetModule<ClimbTowerGameModule>().BackToLevelsPage();
        }

        /// <summary>
        /// Closes the wait shown by PlayLevel, hands the config and tower to the gameplay, then
        /// continues entry with InScene.
        /// </summary>
        private void OnRsq0x020101(byte[] bytes)
        {
            GlobalUI.UIAPI.CloseDoingWaitMessage("gameServer.table.c2s.GameOption");
            var gameconfig = PBSerializer.NDeserialize<tower.s2c.GameConfig>(bytes);
            SysaRix.EG_Debuger.DebugHelper.Log("OnRsq0x020101, list count {0}", gameconfig.monsterList.Count);
            Singleton<GameplayClimbTower>.Instance.InitConfig(gameconfig, m_tower);
            InScene();
        }

        /// <summary>
        /// End-of-level result: the gameplay is told first, and then the matching result widget is
        /// opened.
        /// </summary>
        private void OnRsq0x020102(byte[] bytes)
        {
            var data = PBSerializer.NDeserialize<tower.s2c.FinalCalc>(bytes);
            SysaRix.EG_Debuger.DebugHelper.Log("OnRsq0x020102, result {0}", data.result);
            Singleton<GameplayClimbTower>.Instance.LevelOver(data);

            // Only a result of exactly 1 counts as success; every other value opens the fail
            // widget.
            if (data.result == 1)
            {
                // The multiplied coins are rounded by adding 0.5 and truncating. For example, a
                // score of 7 with a multi of 1.5 gives 10.5 + 0.5 = 11.0, which becomes 11.
                var openparam = new UIWidgetClimbTowerLevelSuccess.OpenParam()
                {
                    OrgScoreCoin =  data.score,
                    MultScoreCoin = (long)(data.score * data.multi + 0.5f),
                    VIPLv = data.memberOrder,
                    CurMultStr = string.Concat(data.multi),
                    NextVIPLv = data.memberOrder + 1
                };
                Singleton<UIManager>.Instance.OpenWidget("UI/ClimbTowerGame/Game/UIWidgetClimbTowerLevelSuccess", openparam, true, false);
            }
            else
            {
                Singleton<UIManager>.Instance.OpenWidget("UI/ClimbTowerGame/Game/UIWidgetClimbTowerLevelFail", null, true, false);
            }
        }

        /// <summary>
        /// Closes the InScene wait in every case. Any code other than RC_OK is only logged, and the
        /// level does not start.
        /// </summary>
        private void OnRsq0x020103(byte[] bytes)
        {
            GlobalUI.UIAPI.CloseDoingWaitMessage("tower.c2s.InScene");
            var inscene = PBSerializer.NDeserialize<tower.s2c.InScene>(bytes);
            SysaRix.EG_Debuger.DebugHelper.Log("inScene, code :{0}, msg :{1}", inscene.code, inscene.msg);
            if (RetCode.RC_OK == inscene.code)
            {
                RealStartLevel();
            }
        }

        private void OnRsq0x020104(byte[] bytes)
        {
            var switchScene = PBSerializer.NDeserialize<tower.s2c.SwitchScene>(bytes);
            SysaRix.EG_Debuger.DebugHelper.Log("OnRsq0x020104, monster count {0}, maxliveTime {1}", switchScene.monsterList.Count, switchScene.maxLiveTime);
            SysaRix.EG_Debuger.DebugHelper.Log("地鼠阵开始");
            // Passes the switch-scene data with 0f as its second argument.
            Singleton<GameplayClimbTower>.Instance.SetSwitchScene(switchScene, 0f);
        }

        private void OnRsq0x020105(byte[] bytes)
        {
            var userFire = PBSerializer.NDeserialize<tower.s2c.UserFire>(bytes);
            SysaRix.EG_Debuger.DebugHelper.Log("OnRsq0x020105, pathID {0}, chairID {1}", userFire.pathID, userFire.chairID);
            // Server-reported fire is forwarded with false as UserHit's second argument.
            Singleton<GameplayClimbTower>.Instance.UserHit(userFire, false);
        }

        private void OnRsq0x020106(byte[] bytes)
        {
            var catchMonster = PBSerializer.NDeserialize<tower.s2c.CatchMonster>(bytes);
            SysaRix.EG_Debuger.DebugHelper.Log("OnRsq0x020106, Monster Die, {0}", catchMonster.monster.monsterID);

            Singleton<GameplayClimbTower>.Instance.CatchMonster(catchMonster);
        }

        /// <summary>
        /// Adds a compensation amount to the chair's score, while OnRsq0x020108 replaces the score
        /// outright.
        /// </summary>
        private void OnRsq0x020107(byte[] bytes)
        {
            var data = PBSerializer.NDeserialize<tower.s2c.BulletCompensate>(bytes);
            SysaRix.EG_Debuger.DebugHelper.Log("OnRsq0x020107, chairID, {0}", data.chairID);
            Singleton<GameplayClimbTower>.Instance.HMGameCoreHandler.
                AddUserScore(data.chairID, data.compensateScore);
        }
        
        private void OnRsq0x020108(byte[] bytes)
        {
            var data = PBSerializer.NDeserialize<tower.s2c.ChangeUserScore>(bytes);
            SysaRix.EG_Debuger.DebugHelper.Log("OnRsq0x020108, chairID, {0}", data.chairID);
            Singleton<GameplayClimbTower>.Instance.HMGameCoreHandler.SetUserScore(data.chairID, data.score);
        }

        /// <summary>
        /// System messages are always logged but shown only under the condition below.
        /// </summary>
        private void OnRsq0xff0000(byte[] bytes)
        {
            var data = PBSerializer.NDeserialize<SystemMessage>(bytes);
            SysaRix.EG_Debuger.DebugHelper.Log("OnRsq0xff0000, {0}", data.msg);
            var ui = Singleton<UIManager>.Instance.GetUI<UIWidgetBroadcastCenterTypeA>("UI/BasicGame/UIWidgetGameplayBMCenter");
            // Shown only when the broadcast widget is open and the message type is 4u; otherwise
            // it is dropped without error.
            if (null != ui && 4u == data.type)
            {
                ui.ShowBroadcast(data.msg);
            }
        }
    }
}
