/*
 * Drives entering and leaving the basic game over the game-server connection. StartGame registers
 * handlers for the server's game messages, shows a waiting overlay and sends the enter request.
 * The GameConfig reply (0x020001) triggers RealStartGame, which builds the scene, page and widgets
 * and then closes the overlay. Later messages are deserialized and forwarded to the
 * GameplayBasicGame singleton, which holds the game state. EndGame removes the handlers that were
 * registered with false, ends the gameplay and closes the UI that RealStartGame opened.
 */
using System;
using ElmeTia.Utils;
using SysaRix;
using SysaRix.Codec;
using SysaRix.EG_Debuger;
using SysaRix.EG_Unity.UI;
using ElmeTia.ClientServices;
using ElmeTia.GlobalUI;
using ElmeTia.UI;

namespace ElmeTia.Module.BasicGame
{
    public class BasicGameHub
    {
        public void StartGame()
        {
            DebugHelper.Log("Hub try StartGame");

            //进入地鼠页面之前，拉取当前设置的VIP特权值
            Singleton<ModuleManager>.Instance.GetModule<GameExchangeModule>()
                .AskVipAwardInfos(GameExchangeModule.EAwardType.BenefitScoreCoin);

            // 增加监听
            Singleton<GameServerOnlineManager>.Instance.AddProtoLisenter((uint) 0x020001, OnRsq0x020001, null, OnlineUtils.Never9999, true);
            // 0x020001 and 0x020002 are the only listeners registered with true as the last
            // argument, and EndGame never removes them; EndGame does remove every listener
            // registered with false.
            Singleton<GameServerOnlineManager>.Instance.AddProtoLisenter((uint) 0x020002, OnRsq0x020002, null, OnlineUtils.Never9999, true);
            // 0x020003 (MonsterSpawn) is registered with false, like the repeating messages below.
            Singleton<GameServerOnlineManager>.Instance.AddProtoLisenter((uint) 0x020003, OnRsq0x020003, null, OnlineUtils.Never9999, false);
            // Hit, catch, compensation, hammer, score, scene switch and scene end repeat, so they
            // stay registered after their first message.
            Singleton<GameServerOnlineManager>.Instance.AddProtoLisenter((uint) 0x020000, OnRsq0x020000, null, OnlineUtils.Never9999, false);
            Singleton<GameServerOnlineManager>.Instance.AddProtoLisenter((uint) 0x020004, OnRsq0x020004, null, OnlineUtils.Never9999, false);
            Singleton<GameServerOnlineManager>.Instance.AddProtoLisenter((uint) 0x020005, OnRsq0x020005, null, OnlineUtils.Never9999, false);
            Singleton<GameServerOnlineManager>.Instance.AddProtoLisenter((uint) 0x020006, OnRsq0x020006, null, OnlineUtils.Never9999, false);
            Singleton<GameServerOnlineManager>.Instance.AddProtoLisenter((uint) 0x020007, OnRsq0x020007, null, OnlineUtils.Never9999, false);
            Singleton<GameServerOnlineManager>.Instance.AddProtoLisenter((uint) 0x020008, OnRsq0x020008, null, OnlineUtils.Never9999, false);
            Singleton<GameServerOnlineManager>.Instance.AddProtoLisenter((uint) 0x020009, OnRsq0x020009, null, OnlineUtils.Never9999, false);

            // 是常规的misc消息，大概率要复用
            Singleton<GameServerOnlineManager>.Instance.AddProtoLisenter((uint) 0xff <<16 | (byte) 0x00, OnRsq0xff0000, null, OnlineUtils.Never9999, false);
            
            // 围观
            gameServer.table.c2s.GameOption sb = new gameServer.table.c2s.GameOption()
            {
                isAllowLookon = true
            };
            // The overlay opens with command "BasicGame.Enter" before the request goes out.
            // RealStartGame closes it with the same string once the 0x020001 GameConfig arrives;
            // if that reply never comes, nothing in this class closes it.
            UIAPI.ShowDoingWaitMessage("正在进入","BasicGame.Enter");
            // Every listener is registered before this send, so a quick reply is not missed. The
            // GameOption sent has isAllowLookon set to true.
            Singleton<GameServerOnlineManager>.Instance.Send((uint) 0x010202, PBSerializer.NSerialize(sb));
        }

        public void EndGame()
        {
            DebugHelper.Log("Hub try EndGame");
            
            //单人和多人一律退出场景的时候发送这个
            Singleton<GameServerOnlineManager>.Instance.RemoveProtoLisenter((uint) 0x020003);
            Singleton<GameServerOnlineManager>.Instance.RemoveProtoLisenter((uint) 0x020000);
            Singleton<GameServerOnlineManager>.Instance.RemoveProtoLisenter((uint) 0x020004);
            Singleton<GameServerOnlineManager>.Instance.RemoveProtoLisenter((uint) 0x020005);
            Singleton<GameServerOnlineManager>.Instance.RemoveProtoLisenter((uint) 0x020006);
            Singleton<GameServerOnlineManager>.Instance.RemoveProtoLisenter((uint) 0x020007);
            Singleton<GameServerOnlineManager>.Instance.RemoveProtoLisenter((uint) 0x020008);
            Singleton<GameServerOnlineManager>.Instance.RemoveProtoLisenter((uint) 0x020009);
            // In StartGame, (uint)0xff << 16 | (byte)0x00 evaluates to 0xff0000, so this removes
            // the misc SystemMessage listener.
            Singleton<GameServerOnlineManager>.Instance.RemoveProtoLisenter((uint) 0xff0000);
            
            // The listeners are removed before the gameplay ends, so no late game message is
            // forwarded to GameplayBasicGame after its EndGame.
            Singleton<GameplayBasicGame>.Instance.EndGame();
            // With the BMCenter widget closed, later type-4 system messages find no broadcast
            // widget and are only logged.
            Singleton<UIManager>.Instance.CloseWidget("UI/BasicGame/UIWidgetGameplayBMCenter");
            Singleton<UIManager>.Instance.CloseWidget("UI/BasicGame/UIWidgetBasicGameExtend");
            //聊天、守护，魅力关闭
            Singleton<ModuleManager>.Instance.GetModule<GameChatModule>().ShutDown();
            Singleton<ModuleManager>.Instance.GetModule<GameCharmModule>().ShutDown();

            // The page is closed last, after its widgets are closed and the chat and charm modules
            // are shut down.
            Singleton<UIManager>.Instance.ClosePage("UI/BasicGame/UIBasicGamePage");
        }
        
        private void RealStartGame(elmetia.s2c.GameConfig gameConfig)
        {
            // The background is shown before the gameplay starts, and the gameplay is started
            // before its page opens, because the page receives the gameplay instance as its
            // argument.
            Singleton<ViewFactoryHelpManager>.Instance.ShowSceneBG("SceneBG_GameMapBasic");
            Singleton<GameplayBasicGame>.Instance.StartGame(gameConfig);
            Singleton<UIManager>.Instance.OpenPage("UI/BasicGame/UIBasicGamePage",Singleton<GameplayBasicGame>.Instance );
            // Server name and table number are read at this moment from RoomTableModule and
            // RoomContextManager, so both must already hold the current server and table when the
            // config arrives.
            Singleton<UIManager>.Instance.OpenWidget("UI/BasicGame/UIWidgetBasicGameExtend",
                new UIWidgetBasicGameExtend.UIParam()
                {
                    ServerName = Singleton<ModuleManager>.Instance.GetModule<RoomTableModule>().CurServerItem.serverName,
                    TableNo = Singleton<RoomContextManager>.Instance.MainUserInfo.tableID
                });
            Singleton<UIManager>.Instance.OpenWidget("UI/BasicGame/UIWidgetGameplayBMCenter");
            
            //聊天、守护，魅力开启
            Singleton<ModuleManager>.Instance.GetModule<GameChatModule>().StartUP();
            Singleton<ModuleManager>.Instance.GetModule<GameCharmModule>().StartUP();
            
            // The overlay is closed only after the page, widgets and modules are up, with the same
            // command string StartGame used.
            UIAPI.CloseDoingWaitMessage("BasicGame.Enter");
        }

        #region Response

            private void OnRsq0x020001(byte[] bytes)
            {
                var congfig = PBSerializer.NDeserialize<elmetia.s2c.GameConfig>(bytes);
                DebugHelper.Log("OnRsq0x020001, list count {0}", congfig.monsterList.Count);
                // The GameConfig reply is the only path into RealStartGame.
                RealStartGame(congfig);
            }
            
            private void OnRsq0x020002(byte[] bytes)
            {
                var scense = PBSerializer.NDeserialize<elmetia.s2c.GameScense>(bytes);
                DebugHelper.Log("OnRsq0x020002, list count {0}", scense.list.Count);

                Singleton<GameplayBasicGame>.Instance.SetGameScene(scense);
            }
            
            private void OnRsq0x020003(byte[] bytes)
            {
                var monsterSpawn = PBSerializer.NDeserialize<elmetia.s2c.MonsterSpawn>(bytes);
                DebugHelper.Log("OnRsq0x020003, list count {0}", monsterSpawn.list.Count);

                Singleton<GameplayBasicGame>.Instance.SetMonsterSpawn(monsterSpawn.list);
            }
            
            private void OnRsq0x020000(byte[] bytes)
            {
                var userFire = PBSerializer.NDeserialize<elmetia.s2c.UserFire>(bytes);
                DebugHelper.Log("OnRsq0x020000, pathID {0}, chairID {1}", userFire.pathID, userFire .chairID);
                Singleton<GameplayBasicGame>.Instance.UserHit(userFire);
            }
            
            private void OnRsq0x020004(byte[] bytes)
            {
                var catchMonster = PBSerializer.NDeserialize<elmetia.s2c.CatchMonster>(bytes);
                DebugHelper.Log("OnRsq0x020004, Monster Die, {0}", catchMonster.monster.monsterID);
                Singleton<GameplayBasicGame>.Instance.CatchMonster(catchMonster);
            }

           private void OnRsq0x020005(byte[] bytes)
            {
                var bulletCompensate = PBSerializer.NDeserialize<elmetia.s2c.BulletCompensate>(bytes);
                DebugHelper.Log("OnRsq0x020005, chairID, {0}", bulletCompensate.chairID);
                // Compensation adds compensateScore to the chair's current score, whereas 0x020007
                // replaces the score outright through SetUserScore.
                Singleton<GameplayBasicGame>.Instance.HMGameCoreHandler.AddUserScore(bulletCompensate.chairID, bulletCompensate.compensateScore);
            }
           
           private void OnRsq0x020006(byte[] bytes)
            {
                var changeBullet= PBSerializer.NDeserialize<elmetia.s2c.ChangeBullet>(bytes);
                DebugHelper.Log("OnRsq0x020006, chairID, {0}", changeBullet.chairID);
                Singleton<GameplayBasicGame>.Instance.SetHammer(changeBullet);
            }
           
           private void OnRsq0x020007(byte[] bytes)
            {
                var changeUserScore= PBSerializer.NDeserialize<elmetia.s2c.ChangeUserScore>(bytes);
                DebugHelper.Log("OnRsq0x020007, chairID, {0}", changeUserScore.chairID);
                Singleton<GameplayBasicGame>.Instance.HMGameCoreHandler.SetUserScore(changeUserScore.chairID, changeUserScore.score);
            }
           
           private void OnRsq0x020008(byte[] bytes)
            {
                var switchScene= PBSerializer.NDeserialize<elmetia.s2c.SwitchScene>(bytes);
                DebugHelper.Log("OnRsq0x020008, monster count {0}, maxliveTime {1}", switchScene.monsterList.Count, switchScene.maxLiveTime);

                DebugHelper.Log("地鼠阵开始");
                Singleton<GameplayBasicGame>.Instance.SetSwitchScene(switchScene,3);
            }
           
            private void OnRsq0x020009(byte[] bytes)
            {
                var requestBack = PBSerializer.NDeserialize<elmetia.s2c.SceneEnd>(bytes);
                DebugHelper.Log("OnRsq0x020009");
                Singleton<GameplayBasicGame>.Instance.SetSceneEnd();
            }


            private void  OnRsq0xff0000(byte[] bytes)
            {
                var systemMessage = PBSerializer.NDeserialize<common.misc.s2c.SystemMessage>(bytes);
                DebugHelper.Log("OnRsq0xff0000, {0}", systemMessage.msg);
                UIWidgetBroadcastCenterTypeA uibroadcast= Singleton<UIManager>.Instance.GetUI<UIWidgetBroadcastCenterTypeA>("UI/BasicGame/UIWidgetGameplayBMCenter");
                // The broadcast shows only when the BMCenter widget is found as a
                // UIWidgetBroadcastCenterTypeA and the message type is 4. Any other type, or a
                // message arriving before RealStartGame opens that widget or after EndGame closes
                // it, is only logged.
                if (uibroadcast != null && 4u == systemMessage.type)
                {
                    uibroadcast.ShowBroadcast(systemMessage.msg);
                }
            }

            #endregion
    }
}
