/*
 * Starts and stops the game client. StartUp sets the module namespace, creates each module listed
 * in InitBusiness by name, initialises the login and platform server connections and checks global
 * config. It then runs a coroutine that loads and starts the Lua layer before showing the login
 * module. While enabled, FixedUpdate ticks the login, platform and game server connection managers
 * on every fixed step. ShutDown clears those managers, releases all modules and tears down Lua,
 * while EditorExit only clears the three managers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SysaRix;
using SysaRix.EG_Debuger;
using ElmeTia.ClientServices;
using ElmeTia.SimpleAndroidChannel;

namespace ElmeTia.GameLaunchData
{
    //游戏入口 可理解为游戏逻辑的发动机
    public class GameMain : MonoBehaviour
    {
        /// <summary>
        /// Network managers are ticked on Unity's fixed timestep rather than once per rendered
        /// frame, in login, platform, game server order.
        /// </summary>
        void FixedUpdate()
        {
            //固定时间更新的逻辑写在这里面（例如和服务器数据接收发送相关的东西，还有物理引擎相关东西等等）
            LoginOnlineManager.Instance.Tick();
            PlatformServerOnlineManager.Instance.Tick();
            GameServerOnlineManager.Instance.Tick();
        }

        public void StartUp()
        {
            DebugHelper.Log("游戏 start up");

            // The module domain must be set before InitBusiness so modules are created by name
            // within the ElmeTia.Module namespace.
            ModuleManager.Instance.SetDomain("ElmeTia.Module");
            InitBusiness();
            // Runs after InitBusiness, so the modules created there already exist when the channel
            // helper is told business init is done.
            SimpleAndroidChannelHelper.Instance.AfterInitBussiness();

            LoginOnlineManager.Instance.Init();
            PlatformServerOnlineManager.Instance.Init();

            GlobalConfigDataManager.Instance.Check();

            // Lua start-up runs as a coroutine so the config load can be waited on across frames,
            // which means StartUp returns before the login module appears.
            StartCoroutine(RunWithLua());
        }

        IEnumerator RunWithLua()
        {
            // XLuaManager负责管理全局lua代码执行 
            AppMain.Instance.gameObject.AddComponent<XLuaWay.XLuaManager>();
            // OnInit, StartHotfix and StartGame run in that order only after the Lua config load
            // has finished.
            yield return XLuaWay.XLuaManager.Instance.LoadConfigCoro();
            XLuaWay.XLuaManager.Instance.OnInit();
            XLuaWay.XLuaManager.Instance.StartHotfix(false);
            XLuaWay.XLuaManager.Instance.StartGame();
            // The login module is shown only after Lua has started, not at the end of StartUp.
            ShowLogin();
        }

        /// <summary>
        /// Connections are cleared first, then modules are released, and Lua hotfixes are stopped
        /// before the Lua manager is disposed.
        /// </summary>
        public void ShutDown()
        {
            GameServerOnlineManager.Instance.Clear();
            PlatformServerOnlineManager.Instance.Clear();
            LoginOnlineManager.Instance.Clear();
            ModuleManager.Instance.ReleaseAll();

            XLuaWay.XLuaManager.Instance.StopHotfix();
            XLuaWay.XLuaManager.Instance.Dispose();
        }

        // 编辑器退出
        public void EditorExit()
        {
            // Unlike ShutDown, this leaves modules and the Lua manager in place and clears only
            // the three connection managers.
            GameServerOnlineManager.Instance.Clear();
            PlatformServerOnlineManager.Instance.Clear();
            LoginOnlineManager.Instance.Clear();
        }


        /// <summary>
        /// Each name is resolved within the domain set in StartUp, each module gets a null
        /// argument, and none is shown here. LoginModule must stay in this list because ShowLogin
        /// later shows it by name.
        /// </summary>
        void InitBusiness()
        {
            //初始化业务代码
            ModuleManager.Instance.CreateModule("LoginModule", null);
            ModuleManager.Instance.CreateModule("PlatformServerModule", null);
            ModuleManager.Instance.CreateModule("LoginAccountModule", null);

            ModuleManager.Instance.CreateModule("ServerInfoModule", null);
            ModuleManager.Instance.CreateModule("HomeModule", null);
            ModuleManager.Instance.CreateModule("RoomTableModule", null);
            ModuleManager.Instance.CreateModule("StoreModule", null);
            ModuleManager.Instance.CreateModule("ClientPayRecordModule", null);
            ModuleManager.Instance.CreateModule("MailModule", null);
            ModuleManager.Instance.CreateModule("SafeBoxModule", null);
            ModuleManager.Instance.CreateModule("ExchangeScoreCoinModule", null);
            ModuleManager.Instance.CreateModule("VIPModule", null);
            ModuleManager.Instance.CreateModule("SettingModule", null);
            ModuleManager.Instance.CreateModule("EveryDayGetModule", null);
            ModuleManager.Instance.CreateModule("SignAwardModule", null); 
            ModuleManager.Instance.CreateModule("RankingListModule", null); 
            ModuleManager.Instance.CreateModule("BasicGameModule", null);
            ModuleManager.Instance.CreateModule("GameExchangeModule", null);
            ModuleManager.Instance.CreateModule("GameChatModule", null);
            ModuleManager.Instance.CreateModule("GameCharmModule", null);
            ModuleManager.Instance.CreateModule("ClimbTowerGameModule", null);
            ModuleManager.Instance.CreateModule("FarmModule", null);
            ModuleManager.Instance.CreateModule("BagItemModule", null);
        }
        void ShowLogin()
        {
            //弹出来登录界面
            ModuleManager.Instance.ShowModule("LoginModule", null);
        }
    }
}
