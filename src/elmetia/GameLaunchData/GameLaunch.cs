/*
 * Runs the client startup sequence in one coroutine. It opens the Android channel and picks the
 * local resource version from the bundled and persistent version files. It then asks the server
 * for version info and, when the server is newer, downloads changed asset bundle files after the
 * player agrees. Finally it starts the asset bundle manager and hands control to GameMain on the
 * same GameObject. Progress and step text go into a LaunchProgressData object that is also passed
 * to the launch page, and any download failure goes through NotifyStopLaunchFlow, which halts
 * every coroutine here and restarts the app.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System;
using System.Text;

using UnityEngine;
using UnityEngine.Networking;

using SysaRix;
using SysaRix.EG_Core.Utils;
using SysaRix.JalriVio.ABResource;
using SysaRix.EG_Debuger;
using SysaRix.EG_Unity.UI;

using ElmeTia.ClientServices;
using ElmeTia.GlobalUI;
using ElmeTia.SimpleAndroidChannel;


namespace ElmeTia.GameLaunchData
{
    public class GameLaunch : MonoBehaviour
    {
        /// <summary>
        /// Posted by ShutDownCoro only after the asset bundle manager has finished its own
        /// shutdown, so listeners know teardown is complete.
        /// </summary>
        public const string MSG_ShutDownCompleted = "GameLaunch.MSG_ShutDownCompleted";

        /// <summary>
        /// Assigned in Awake with no check, so the last component to awaken is the one held here.
        /// </summary>
        public static GameLaunch Instance;

        //---------------------------------------------------
        public const string ABsVerFileName = "ABsVer.info";
        /// <summary>
        /// The server's version file is saved under this name first and only copied over
        /// ABsVer.info by WirteNewVerInfoFile after every download has passed. An interrupted
        /// update therefore keeps the old version file, and the next launch computes the diff
        /// again.
        /// </summary>
        public const string TempSvrABsVerFileName = "TempABsVer.info";

        //测试资源更新服务器URL
        private string m_TestResServerURL = "http://203.0.113.10:8080/HMHotPatch/Android/ABs";
        //服务端服务器URL
        private string m_ResServerURL = "http://203.0.113.10:8080/HMHotPatch/Android/ABs";

        //LaunchData
        public LaunchProgressData LaunchProgressData;

        //本地资源版本
        private ResVerInfo m_clientResVerInfo;
        //服务器资源版本
        private ResVerInfo m_serverResVerInfo;

        //需要从服务器下载的文件
        private List<string> m_NeedDownloadFiles = new List<string>();


        /// <summary>
        /// Fetched from the same GameObject at the end of LaunchCoro and null until then, which is
        /// why ShutDown and EditorExit check it.
        /// </summary>
        private GameMain m_GameMain;

        /// <summary>
        /// AskVerInfoCoro fills VersionInfo, and its resUrl replaces m_ResServerURL as the download
        /// base.
        /// </summary>
        GameResURL m_GameResURL = new GameResURL();


        //是否启动发生了错误
        //启动发生错误则LuaManager初始化时报错
        //（保存的界面需要此状态判断，设置连接不同的登录服务器的情况）
        private bool m_IsGetError;

        /// <summary>
        /// Awake
        /// </summary>
        void Awake()
        {
            Instance = this;
        }

        public void StartUP()
        {
            // Cleared on every start so an error flag from a previous failed launch does not carry
            // over.
            m_IsGetError = false;
            this.LaunchProgressData = new LaunchProgressData();
            StartCoroutine(LaunchCoro());

            // The page gets the same LaunchProgressData instance that the launch coroutines keep
            // changing.
            UIManager.Instance.OpenPage("UI/GameLaunch/UIGameLaunchPage", this.LaunchProgressData);
        }

        public void ShutDown()
        {
            MessageCenterExtensions.PostTypeMessage("GlobalMsg.MSG_ShutDownGameplay", null);
            UIManager.Instance.ClosePage("UI/GameLaunch/UIGameLaunchPage", null);

            if (null != m_GameMain)
            {
                m_GameMain.ShutDown();
            }

            if (m_GameResURL != null)
            {
                m_GameResURL.ShutDown();
            }

            // Stops LaunchCoro and any download still running. ShutDownCoro is started afterwards,
            // so this call does not stop it.
            StopAllCoroutines();

            // A fresh progress object, so download state from an interrupted launch is not carried
            // into shutdown.
            this.LaunchProgressData = new LaunchProgressData();
            StartCoroutine(ShutDownCoro());
        }

        /// <summary>
        /// Only shuts down GameMain and GameResURL. It posts no message, stops no coroutines and
        /// does not shut down the asset bundle manager.
        /// </summary>
        public void EditorExit()
        {
            if (null != m_GameMain)
            {
                m_GameMain.EditorExit();
            }

            if (m_GameResURL != null)
            {
                m_GameResURL.ShutDown();
            }
        }

        /// <summary>
        /// The order matters. CheckAppUpdateCoro compares against m_clientResVerInfo, which
        /// InitAppVersionCoro sets. The asset bundle manager starts only after downloads, so it
        /// sees the updated persistent files.
        /// </summary>
        IEnumerator LaunchCoro()
        {
            SimpleAndroidChannelHelper.Instance.Create();
            yield return SimpleAndroidChannelHelper.Instance.UntilCreateCoro();

            SimpleAndroidChannelHelper.Instance.GetAndroidNativeConfig();

            DateTime start = DateTime.Now;

            yield return InitAppVersionCoro();

            Debug.LogFormat($"InitAppVersion use {(DateTime.Now - start).Milliseconds}ms");
            start = DateTime.Now;

            //校验App版本
            yield return CheckAppUpdateCoro();

            Debug.LogFormat($"CheckAppUpdateCoro use {(DateTime.Now - start).Milliseconds}ms");
            start = DateTime.Now;

            //初始化 AB管理器
            yield return AssetBundleManager.Instance.StartUpCoro();

            Debug.LogFormat("AssetBundleManager Initialize use {0}ms", (DateTime.Now - start).Milliseconds);
            start = DateTime.Now;

            //SpriteAtlasLoader
            SpriteAtlasLoader.Instance.Init();

            Debug.LogFormat("Others Initialize use {0}ms", (DateTime.Now - start).Milliseconds);

            this.LaunchProgressData.StepActionStr = "准备启动游戏";
            this.LaunchProgressData.Progress = 100.0f;
            // Waits one frame so the finished state is shown before the page closes.
            yield return new WaitForEndOfFrame();

            UIManager.Instance.ClosePage("UI/GameLaunch/UIGameLaunchPage", null);

            // GameMain must sit on the same GameObject; the result is used without a null check.
            this.m_GameMain = this.GetComponent<GameMain>();
            m_GameMain.StartUp();
        }

        IEnumerator ShutDownCoro()
        {
            yield return AssetBundleManager.Instance.ShutDownCoro();

            //通知主流程ShutDown completed
            MessageCenterExtensions.PostTypeMessage(MSG_ShutDownCompleted, null);
        }

        /// <summary>
        /// Sets m_clientResVerInfo. When the bundled version string is non-empty and the persistent
        /// one is empty, or CheckIsNewVersion(persistent, streaming) is true, the whole persistent
        /// directory is replaced by a copy of streaming assets. Otherwise the persistent version is
        /// kept.
        /// </summary>
        IEnumerator InitAppVersionCoro()
        {
            LaunchProgressData.TotalActionStr = "校验本地资源中";
            LaunchProgressData.StepActionStr = "校验本地资源中";
            LaunchProgressData.Progress = 0.0f;


            string path = AssetBundleUtility.GetStreamingAssetsPath(ABsVerFileName);
            Debug.LogFormat("StreamingAssets ResFile Path, {0}", path);
            //获取s本地的资源版本
            string content = FileUtils.ReadFileText(path);
            ResVerInfo streamingVerInfo = new ResVerInfo();

            if (!string.IsNullOrEmpty(content))
            {
                streamingVerInfo.Init(content);
            }
            else
            {
                Debug.LogFormat("StreamingAssets ResFile can't Init, {0}", path);
            }

            LaunchProgressData.Progress = 15.0f;

            string persistentPath = AssetBundleUtility.GetPersistentDataPath(ABsVerFileName);
            Debug.LogFormat("PersistentData ResFile Path, {0}", persistentPath);
            //获取持久化本地的资源版本
            ResVerInfo persistentVerInfo = new ResVerInfo();

            // If the persistent file is missing, persistentVerInfo stays uninitialised, and its
            // empty version string triggers the copy branch below.
            if (File.Exists(persistentPath))
            {
                string persistentContent = FileUtils.ReadFileText(persistentPath);
                persistentVerInfo.Init(persistentContent);
            }
            else
            {
                Debug.LogWarningFormat("PersistentData ResFile can't Init, {0}", persistentPath);
            }

            //输出版本信息
            Debug.LogFormat($"streamingAppVersion = {streamingVerInfo.VerStr}, persistentAppVersion = {persistentVerInfo.VerStr}");
            //
            this.LaunchProgressData.Progress = 30.0f;
            //
            if (!string.IsNullOrEmpty(streamingVerInfo.VerStr))
            {
                //persistent文件版本号为空，或者streamingAssets文件较新
                if (string.IsNullOrEmpty(persistentVerInfo.VerStr) ||
                    ResVerInfo.CheckIsNewVersion(persistentVerInfo.VerStr, streamingVerInfo.VerStr))
                {
                    this.LaunchProgressData.Progress = 35.0f;

                    Debug.LogFormat("Copy streamingAssets files to persistent ......");
                    //删除persistentDir
                    string persistentDir = AssetBundleUtility.GetPersistentDataPath(null);
                    // This also removes any previously downloaded patch files, so a newer app
                    // package always starts from its bundled resources.
                    FileUtils.SafeDeleteDir(persistentDir, true);
                    //拷贝文件
                    FileUtils.CopyDirAllFiles(AssetBundleUtility.GetStreamingAssetsPath(null), persistentDir);
                    //
                    m_clientResVerInfo = streamingVerInfo;
                }
                else //持久化文件比较新
                {
                    Debug.LogFormat("persistent file is new than  streamingAssets");
                    //宿主身上的资源更新
                    m_clientResVerInfo = persistentVerInfo;
                }
            }
            else
            {
                // Reached when the bundled version string is empty; the persistent info is used
                // even if it is empty too.
                Debug.LogFormat("persistent file is new than  streamingAssets");
                //宿主身上的资源更新
                m_clientResVerInfo = persistentVerInfo;
            }
            //
            this.LaunchProgressData.Progress = 100.0f;
            yield break;
        }

        /// <summary>
        /// Returns without downloading if VersionInfo, resVersion or resUrl is missing.
        /// m_ResServerURL then keeps its initial value, which nothing later reads.
        /// </summary>
        IEnumerator CheckAppUpdateCoro()
        {
            //请求 VersionInfo
            yield return m_GameResURL.AskVerInfoCoro();

            //从verInfo读取server的资源版本
            if (m_GameResURL.VersionInfo == null ||
               string.IsNullOrEmpty(m_GameResURL.VersionInfo.resVersion) ||
               string.IsNullOrEmpty(m_GameResURL.VersionInfo.resUrl))
            {
                Debug.LogFormat("<GameLaunch> get VersionInfo some value is null, not need download Res");
                yield break;
            }
            else
            {
                m_ResServerURL = "http://" + m_GameResURL.VersionInfo.resUrl;
            }

            Debug.LogFormat("clientResVer: {0}, svrResVer: {1}", m_clientResVerInfo.VerStr, m_GameResURL.VersionInfo.resVersion);

            // The three download steps and the version file promotion run only when the server
            // reports a newer version than the client.
            bool newVersion = ResVerInfo.CheckIsNewVersion(m_clientResVerInfo.VerStr, m_GameResURL.VersionInfo.resVersion);
            if (newVersion == true)
            {
                //获取服务器资源列表文件
                yield return GetServerResFileCoro();

                //提示玩家更新资源，获取server的资源清单
                yield return GetUpdateFileListCoro();

                //更新资源
                yield return UpdateFilesCoro();

                //更新持久化目录下的VerInfo
                WirteNewVerInfoFile();
            }
        }

        IEnumerator GetServerResFileCoro()
        {
            LaunchProgressData.TotalActionStr = "更新资源列表";
            LaunchProgressData.StepActionStr = "更新资源列表";
            LaunchProgressData.Progress = 0.0f;

            string fileURL = m_ResServerURL + "ABs/" + ABsVerFileName;

            DebugHelper.Log("<GameLaunch> Get Svr VerFile: {0}", fileURL);
            UnityWebRequest www = UnityWebRequest.Get(fileURL);
            www.timeout = 30;
            //-- LaunchProgressData
            this.LaunchProgressData.SetDownloadData(www);
            yield return www.SendWebRequest();

            // NotifyStopLaunchFlow stops all coroutines on this component, including LaunchCoro
            // waiting on this one, so the launch ends here.
            if (www.isNetworkError || www.isHttpError)
            {
                DebugHelper.LogWarning(www.error);
                LaunchProgressData.ClearDownloadData();
                NotifyStopLaunchFlow("无法更新资源列表，请检查网络连接后重试");
            }
            else
            {
                // A successful request with another status code leaves m_serverResVerInfo null.
                // GetUpdateFileListCoro then returns at once and WirteNewVerInfoFile does nothing,
                // so launch continues on local resources.
                if (www.responseCode == 200)
                {
                    byte[] bytes = www.downloadHandler.data;
                    string localFilePath = AssetBundleUtility.GetPersistentDataPath(TempSvrABsVerFileName);
                    // The raw server bytes are kept so that WirteNewVerInfoFile later promotes
                    // exactly what the server sent.
                    FileUtils.SaveFile(localFilePath, bytes);

                    string verStr = Encoding.Default.GetString(bytes);
                    m_serverResVerInfo = new ResVerInfo();
                    m_serverResVerInfo.Init(verStr);
                    DebugHelper.Log("GetServerResFileCoro over, VerCode {0}", m_serverResVerInfo.VerStr);
                }

                LaunchProgressData.ClearDownloadData();
                yield break;
            }
        }

        /// <summary>
        /// 提示玩家更新资源，获取server的资源清单
        /// </summary>
        IEnumerator GetUpdateFileListCoro()
        {
            // Builds m_NeedDownloadFiles and NeedDownloadSize from the server manifest: a file is
            // listed if it is missing locally or its MD5 differs.
            LaunchProgressData.TotalActionStr = "生存资源更新列表";
            LaunchProgressData.StepActionStr = "生存资源更新列表";
            LaunchProgressData.Progress = 0.0f;

            //初始化需要下载的数据
            LaunchProgressData.NeedDownloadSize = 0.0f;
            m_NeedDownloadFiles.Clear();

            if (null == m_serverResVerInfo)
            {
                yield break;
            }

            //
            foreach (KeyValuePair<string, ResVerInfo.ResFileData> kv in m_serverResVerInfo.ABsDict)
            {
                // Yields a frame per manifest entry so hashing many files does not freeze the UI.
                yield return new WaitForEndOfFrame();

                //如果本地不存在此文件
                string localFilePath = AssetBundleUtility.GetPersistentDataPath(kv.Key);

                // Keys are normalised to forward slashes for this check, and any entry whose path
                // resolves outside the persistent root is skipped.
                if (!IsUnderPersistentDir(AssetBundleUtility.GetPersistentDataPath(kv.Key.Replace('\\', '/'))))
                {
                    DebugHelper.LogWarning(string.Format("<GameLaunch> skip res file outside persistent dir: {0}", kv.Key));
                    continue;
                }

                if (!FileUtils.IsFileExists(localFilePath))
                {
                    m_NeedDownloadFiles.Add(kv.Key);
                    // Each listed entry adds Size / 1024 to the total; for example, Size 3072 adds
                    // 3.0. AskToDownloadFile shows this total with an MB label.
                    LaunchProgressData.NeedDownloadSize += kv.Value.Size / 1024.0f;
                }
                else//如果存在此文件
                {
                    //比较文件MD5
                    if (MD5Utils.GetFileMD5(localFilePath) != kv.Value.MD5)
                    {
                        m_NeedDownloadFiles.Add(kv.Key);
                        LaunchProgressData.NeedDownloadSize += kv.Value.Size / 1024.0f;
                    }
                }
            }

            //
            DebugHelper.Log("需要更新的文件数量: {0}", m_NeedDownloadFiles.Count);

            LaunchProgressData.Progress = 100.0f;
        }

        /// <summary>
        /// Resolves both paths to absolute form and requires the file to start with the root plus
        /// exactly one separator. This way a sibling such as "/data/pX" does not match root
        /// "/data/p", and "/data/p/../x" resolves to "/data/x" and is rejected. Any exception from
        /// path resolution counts as outside.
        /// </summary>
        private static bool IsUnderPersistentDir(string filePath)
        {
            try
            {
                string baseDir = AssetBundleUtility.GetPersistentDataPath(null);
                // An empty root falls back to the current directory.
                string basePath = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir)
                    .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string fullPath = Path.GetFullPath(filePath);
                return fullPath.StartsWith(basePath, StringComparison.Ordinal);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Copies the saved temp bytes to ABsVer.info. It runs only if UpdateFilesCoro finished,
        /// because a failed download stops all coroutines before this point.
        /// </summary>
        private void WirteNewVerInfoFile()
        {
            if (m_serverResVerInfo == null)
            {
                return;
            }

            byte[] bytes = FileUtils.ReadFile(AssetBundleUtility.GetPersistentDataPath(TempSvrABsVerFileName));
            FileUtils.SaveFile(AssetBundleUtility.GetPersistentDataPath(ABsVerFileName), bytes);

            Debug.LogFormat("<GameLaunch> 更新了新的VerInfo文件, ver: {0}", m_serverResVerInfo.VerStr);
        }

        IEnumerator UpdateFilesCoro()
        {
            LaunchProgressData.TotalActionStr = "下载资源文件";
            LaunchProgressData.StepActionStr = "下载资源文件";
            LaunchProgressData.Progress = 0.0f;
            LaunchProgressData.IsShowDownloadSize = true;

            // Prompts only when something must be downloaded; declining quits the application.
            if (0 < m_NeedDownloadFiles.Count)
            {
                yield return AskToDownloadFile();
            }

            for (int index = 0; index < m_NeedDownloadFiles.Count; ++index)
            {
                // The normalised key builds the local path and URL, while the original key is
                // still used for the manifest lookup below.
                string fileKey = m_NeedDownloadFiles[index].Replace('\\', '/');

                string localFilePath = AssetBundleUtility.GetPersistentDataPath(fileKey);
                string fileURL = m_ResServerURL + "ABs/" + fileKey;

                if (!IsUnderPersistentDir(localFilePath))
                {
                    DebugHelper.LogWarning(string.Format("<GameLaunch> skip res file outside persistent dir: {0}", fileKey));
                    continue;
                }


                DebugHelper.Log("开始更新资源文件 ID {0}, fileURL {1}", m_NeedDownloadFiles[index], fileURL);

                // The old file is removed first, so a failed download leaves the file missing and
                // the next launch lists it again.
                if (FileUtils.IsFileExists(localFilePath))
                {
                    File.Delete(localFilePath);
                }

                yield return new WaitForEndOfFrame();

                //
                string expectedMD5 = m_serverResVerInfo.ABsDict[m_NeedDownloadFiles[index]].MD5;
                // The callback writes the bytes, then re-hashes the written file. On a mismatch it
                // deletes the file and stops the launch, and only verified files add to the
                // downloaded size.
                yield return HttpDownloadCoro(fileURL, (bytes) =>
                {
                    FileUtils.SaveFile(localFilePath, bytes); //写完文件
                    if (MD5Utils.GetFileMD5(localFilePath) != expectedMD5)
                    {
                        File.Delete(localFilePath);
                        NotifyStopLaunchFlow("下载资源文件失败，请检查网络连接后重试");
                        return;
                    }
                    LaunchProgressData.AddDownloadedSizeByByteL(bytes.Length);
                });

                yield return new WaitForEndOfFrame();
            }

            LaunchProgressData.IsShowDownloadSize = false;
        }

        /// <summary>
        /// The callback runs only on status 200. A non-error response with another code writes
        /// nothing and does not stop the flow.
        /// </summary>
        IEnumerator HttpDownloadCoro(string url, Action<byte[]> callback)
        {
            //
            UnityWebRequest www = UnityWebRequest.Get(url);
            www.timeout = 30;
            //-- LaunchProgressData
            this.LaunchProgressData.SetDownloadData(www);
            yield return www.SendWebRequest();

            if (www.isNetworkError || www.isHttpError)
            {
                DebugHelper.LogWarning(www.error);
                NotifyStopLaunchFlow("下载资源文件失败，请检查网络连接后重试");
            }
            else if (www.responseCode == 200)
            {
                //下载成功
                byte[] bytes = www.downloadHandler.data;
                callback?.Invoke(bytes);
            }
        }

        /// <summary>
        /// Polls once per frame until the dialog reports button 1. Any other result quits the
        /// application, so this coroutine only returns after confirmation.
        /// </summary>
        IEnumerator AskToDownloadFile()
        {
            bool isWaitAsk = true;
            UIAPI.ShowWndMsgBox(string.Format("发现新版本，本次更新文件大小约{0:N2}MB,是否更新？", LaunchProgressData.NeedDownloadSize), 
                (num) => 
                {
                    if (1 == num)
                    {
                        isWaitAsk = false;
                    }
                    else
                    {
                        Application.Quit();
                    }
                });

            while (isWaitAsk)
            {
                yield return new WaitForEndOfFrame();
            }
        }

        /// <summary>
        /// Sets m_IsGetError and stops every coroutine here, so GameMain is never started. After
        /// the player presses OK the whole app restarts through AppMain.
        /// </summary>
        private void NotifyStopLaunchFlow(string msgStr)
        {
            m_IsGetError = true;
            StopAllCoroutines();

            UIAPI.ShowWndMsgBoxOnlyOK(msgStr, (num) =>
            {
                AppMain.Instance.Restart();
            });
        } 

    }
}
