/*
 * Unity component that drives the app's lifetime. Awake stores the static instance, keeps the
 * object across scene loads and records the start time. Start runs StartUp, which sets up logging,
 * the dev-server flag, the error hook, the stored settings and the view factory before starting
 * GameLaunch. Restart subscribes to "GameLaunch.MSG_ShutDownCompleted" and then shuts down; when
 * that message arrives, the observer removes itself and runs StartUp again. FixedUpdate forwards
 * each physics tick to OnFixedUpdateEvent subscribers.
 */
using System;
using SysaRix;
using SysaRix.EG_Core.Utils;
using SysaRix.EG_Debuger;
using SysaRix.EG_Unity;
using SysaRix.EG_Unity.RecyclablePool;
using SysaRix.EG_Unity.UI;
using UnityEngine;
using ElmeTia.ConfigData;
using ElmeTia.ClientServices;
using ElmeTia.GameLaunchData;

namespace ElmeTia
{
    public class AppMain : MonoBehaviour
    {
        public bool IsUseLocalServer;
        public bool IsSendErrorToSvrInEditor;
        public bool IsDebugRes;
        public static AppMain Instance;
        public EGMessageEvent OnFixedUpdateEvent = new EGMessageEvent();

        private DateTime lastApplicationPauseTime;//记录最后一次OnApplicationPause调用时间点

        private void Awake()
        {
            Instance = this;
            DontDestroyOnLoad(this);
            TimeUtils.SetAppStartTime();//记录APP启动时间点
        }

        private void Start()
        {
            StartUp();
        }
        
        
        private void FixedUpdate()
        {
            OnFixedUpdateEvent.Invoke();
        }

        /// <summary>
        /// APP 启动
        /// </summary>
        public void StartUp()
        {
            InitDebugLog();
            DebugHelper.Log("APP StartUp！");

            // The inspector flag is copied into GlobalConfig before any service starts, so later
            // setup reads the chosen server mode.
            GlobalConfig.IsDevTest = IsUseLocalServer;

            // The error hook comes before settings and services, so errors logged during their
            // setup are reported too.
            AppError.Init();

            AppConfig.Init();

            InitClientServices();

            GameLaunch.Instance.StartUP();
        }

        /// <summary>
        /// APP 关闭
        /// </summary>
        public void ShutDown()
        {
            DebugHelper.Log("APP ShutDown！");

            Singleton<UIManager>.Instance.ShutDown();
            GameLaunch.Instance.ShutDown();

            ViewFactory.Release();
        }


        /// <summary>
        /// 重启APP
        /// </summary>
        public void Restart()
        {
            DebugHelper.Log("APP重启！");
            "GameLaunch.MSG_ShutDownCompleted".AddTypeObserver(OnMsg_RestartAfterShutDown);//添加关闭完成回调
            // The observer is added before ShutDown, so a completion message raised during
            // shutdown is still received.
            ShutDown();
        }

        private void OnApplicationPause(bool pause)
        {
            if (pause)
            {
                lastApplicationPauseTime = System.DateTime.Now; //记录开始暂停时间
                DebugHelper.LogWarning("《AppMain 暂停》");
            }
            else
            {
                DateTime nowTime = System.DateTime.Now; //记录当前开始运行时间
                // Pausing at 10:00:00 and resuming at 10:00:05 gives 5000 ms. If the app resumes
                // without a recorded pause, the field still holds default(DateTime) and the logged
                // gap is very large. The value is only logged.
                TimeSpan timeSpan = nowTime.Subtract(lastApplicationPauseTime);
                double diffTime = timeSpan.TotalMilliseconds; //差值(ms)
                DebugHelper.LogWarning("《AppMain 恢复运行》, {0}", diffTime);
            }
        }

        private void OnApplicationQuit()
        {
            DebugHelper.Log("!!!!!OnApplicationQuit!!!!!!");
            // Quitting goes through GameLaunch.EditorExit, not the full ShutDown path.
            EditorExit();
        }

        private void EditorExit()
        {
            GameLaunch.Instance.EditorExit();
            DebugHelper.Log("!!!!!Exit!!!!!!");
        }

        /// <summary>
        /// 初始化日志功能
        /// </summary>
        private void InitDebugLog()
        {
            DebugHelper.EnableLog = true;
            DebugHelper.EnableTime = true;
            DebugHelper.EnableSave = false;
        }

        private void InitClientServices()
        {
            ViewFactory.Init(transform);
        }

        private void OnMsg_RestartAfterShutDown(params object[] args)
        {
            "GameLaunch.MSG_ShutDownCompleted".RemoveTypeObserver(OnMsg_RestartAfterShutDown);//移除关闭完成回调
            // StartUp reruns the whole initialisation. AppError.Init's unsubscribe-then-subscribe
            // keeps a single log handler across restarts.
            StartUp();
        }
    }
}
