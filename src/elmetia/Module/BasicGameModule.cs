/*
 * Runs a basic game session on top of RoomTableModule. Show stores the node item, registers four
 * message observers and enters the room on the node's first server. Each room step is a request
 * whose reply arrives through a one-shot listener that removes itself and then moves the flow on:
 * table status list leads to sit down, sit down to starting the hub's game, stand up to ending it,
 * and logout to ending it, returning to HomeModule and removing the observers. Close must remove
 * exactly the observers Show added.
 */
namespace ElmeTia.Module
{
    using SysaRix;
    using SysaRix.EG_Unity;
    using SysaRix.EG_Unity.UI;
    using gameServer.login.s2c;
    using gameServer.table.s2c;
    using ElmeTia.ConfigData;
    using ElmeTia.Module.BasicGame;
    using loginServer.server.s2c;
    using System;
    using System.Runtime.CompilerServices;

    public class BasicGameModule : BusinessModule
    {
        private NodeList.NodeItem nodeItem;
        private BasicGameHub m_basicGameHub = new BasicGameHub();

        /// <summary>
        /// Handles the menu's exit message; the logout listener is attached before ExitRoom so the
        /// reply cannot arrive unheard, and the real teardown happens in OnWaitLoginOut.
        /// </summary>
        public void BackToHome(object arg = null)
        {
            Singleton<ModuleManager>.Instance.GetModule<RoomTableModule>().OnRsqLogoutEvent.AddListener(new Action<gameServer.login.s2c.Logout.RetCode>(this.OnWaitLoginOut));
            Singleton<ModuleManager>.Instance.GetModule<RoomTableModule>().ExitRoom();
        }

        /// <summary>
        /// Changes table in two round trips: stand up here, then OnWaitChangeTable ends the game
        /// and sits down again, but only if the stand-up reply is RC_OK.
        /// </summary>
        public void ChangeTable(object arg = null)
        {
            Singleton<ModuleManager>.Instance.GetModule<RoomTableModule>().OnRsqStandUpEvent.AddListener(new Action<UserStandUp.RetCode>(this.OnWaitChangeTable));
            Singleton<ModuleManager>.Instance.GetModule<RoomTableModule>().StandUp();
        }

        /// <summary>
        /// Passes the same message keys and methods Show registered; a key changed in one place but
        /// not the other would leave an observer attached after the module closes.
        /// </summary>
        private void Close()
        {
            MessageCenterExtensions.RemoveTypeObserver("GlobalMsg.MSG_ShutDownGameplay", new MessageCenter.MessageAction(this.ShutDown));
            MessageCenterExtensions.RemoveTypeObserver("UIBasicGamePage.MSG_OpenGameMenu", new MessageCenter.MessageAction(this.OpenUIWndGameMenu));
            MessageCenterExtensions.RemoveTypeObserver("UIWndGameMenu.MSG_Exit", new MessageCenter.MessageAction(this.BackToHome));
            MessageCenterExtensions.RemoveTypeObserver("UIWndGameMenu.MSG_NextTable", new MessageCenter.MessageAction(this.ChangeTable));
        }

        /// <summary>
        /// Listeners left on RoomTableModule are cleared before the new one is attached, so only
        /// this module reacts to the room's replies. Show must receive a NodeList.NodeItem with at
        /// least one server, or nodeItem.serverList[0] throws.
        /// </summary>
        private void EnterRoom()
        {
            Singleton<ModuleManager>.Instance.GetModule<RoomTableModule>().ClearAllRoomTableEventListener();
            Singleton<ModuleManager>.Instance.GetModule<RoomTableModule>().OnRsqTableStatusListEvent.AddListener(new Action(this.OnWaitTableStatusList));
            Singleton<ModuleManager>.Instance.GetModule<RoomTableModule>().EnterRoom(this.nodeItem.serverList[0]);
        }

        private void EndGame()
        {
            this.m_basicGameHub.EndGame();
        }

        private void ExitRoom()
        {
            Singleton<ModuleManager>.Instance.GetModule<RoomTableModule>().ClearCurRoom();
            Singleton<ModuleManager>.Instance.ShowModule("HomeModule", null);
        }

        /// <summary>
        /// The listener removes itself first so each stand-up reply is handled once; on any code
        /// other than RC_OK the game is neither ended nor restarted.
        /// </summary>
        private void OnWaitChangeTable(UserStandUp.RetCode code)
        {
            Singleton<ModuleManager>.Instance.GetModule<RoomTableModule>().OnRsqStandUpEvent.RemoveListener(new Action<UserStandUp.RetCode>(this.OnWaitChangeTable));
            if (UserStandUp.RetCode.RC_OK == code)
            {
                this.EndGame();
                this.SitDown();
            }
        }

        /// <summary>
        /// Runs for every logout code. The game is ended before ExitRoom clears the room and shows
        /// HomeModule, and Close comes last.
        /// </summary>
        private void OnWaitLoginOut(gameServer.login.s2c.Logout.RetCode code)
        {
            Singleton<ModuleManager>.Instance.GetModule<RoomTableModule>().OnRsqLogoutEvent.RemoveListener(new Action<gameServer.login.s2c.Logout.RetCode>(this.OnWaitLoginOut));
            this.EndGame();
            this.ExitRoom();
            this.Close();
        }

        /// <summary>
        /// RC_USER_STATUS_PLAYING counts as success because the player is already in play, so the
        /// game starts either way; any other code leaves no game running.
        /// </summary>
        private void OnWaitSitDown(UserSitDown.RetCode code)
        {
            Singleton<ModuleManager>.Instance.GetModule<RoomTableModule>().OnRsqSitDownEvent.RemoveListener(new Action<UserSitDown.RetCode>(this.OnWaitSitDown));
            if ((UserSitDown.RetCode.RC_OK == code) || (UserSitDown.RetCode.RC_USER_STATUS_PLAYING == code))
            {
                this.StartGame();
            }
        }

        /// <summary>
        /// Reply path for the public StandUp: the game ends but the module stays in the room, with
        /// no new sit-down.
        /// </summary>
        private void OnWaitStandUp(UserStandUp.RetCode code)
        {
            Singleton<ModuleManager>.Instance.GetModule<RoomTableModule>().OnRsqStandUpEvent.RemoveListener(new Action<UserStandUp.RetCode>(this.OnWaitStandUp));
            if (UserStandUp.RetCode.RC_OK == code)
            {
                this.EndGame();
            }
        }

        /// <summary>
        /// The first table status list after entering the room is the cue to sit down.
        /// </summary>
        private void OnWaitTableStatusList()
        {
            Singleton<ModuleManager>.Instance.GetModule<RoomTableModule>().OnRsqTableStatusListEvent.RemoveListener(new Action(this.OnWaitTableStatusList));
            this.SitDown();
        }

        private void OpenUIWndGameMenu(object arg = null)
        {
            Singleton<UIManager>.Instance.OpenWindow("UI/BasicGame/UIWndGameMenu", true);
        }

        /// <summary>
        /// Global shutdown path: ends the game and clears the room locally, but sends no logout and
        /// does not show HomeModule, unlike BackToHome.
        /// </summary>
        private void ShutDown(object arg = null)
        {
            this.EndGame();
            Singleton<ModuleManager>.Instance.GetModule<RoomTableModule>().ClearCurRoom();
            this.Close();
        }

        public void StandUp()
        {
            Singleton<ModuleManager>.Instance.GetModule<RoomTableModule>().OnRsqStandUpEvent.AddListener(new Action<UserStandUp.RetCode>(this.OnWaitStandUp));
            Singleton<ModuleManager>.Instance.GetModule<RoomTableModule>().StandUp();
        }

        private void StartGame()
        {
            this.m_basicGameHub.StartGame();
        }

        /// <summary>
        /// Observers are registered before EnterRoom so menu and shutdown messages are heard from
        /// the moment the room request goes out.
        /// </summary>
        public override void Show(object arg)
        {
            base.Show(arg);
            this.nodeItem = arg as NodeList.NodeItem;
            MessageCenterExtensions.AddTypeObserver("GlobalMsg.MSG_ShutDownGameplay", new MessageCenter.MessageAction(this.ShutDown));
            MessageCenterExtensions.AddTypeObserver("UIBasicGamePage.MSG_OpenGameMenu", new MessageCenter.MessageAction(this.OpenUIWndGameMenu));
            MessageCenterExtensions.AddTypeObserver("UIWndGameMenu.MSG_Exit", new MessageCenter.MessageAction(this.BackToHome));
            MessageCenterExtensions.AddTypeObserver("UIWndGameMenu.MSG_NextTable", new MessageCenter.MessageAction(this.ChangeTable));
            this.EnterRoom();
        }

        /// <summary>
        /// The sit-down listener is attached before the request for the same reason as in the other
        /// round trips.
        /// </summary>
        private void SitDown()
        {
            Singleton<ModuleManager>.Instance.GetModule<RoomTableModule>().OnRsqSitDownEvent.AddListener(new Action<UserSitDown.RetCode>(this.OnWaitSitDown));
            // Seats at the table and chair quick start typed (GlobalConfig), or where the server puts
            // the player when they are left unset. The typed seat serves only that one quick start.
            Singleton<ModuleManager>.Instance.GetModule<RoomTableModule>().SitDown(GlobalConfig.TEST_Table, GlobalConfig.TEST_Chair);
            GlobalConfig.TEST_Table = GlobalConfig.NullTableID;
            GlobalConfig.TEST_Chair = GlobalConfig.NullChairID;
        }
    }
}
