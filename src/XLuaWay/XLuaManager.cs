using System.Collections;
using System.IO;
using SysaRix.EG_Debuger;
using SysaRix.JalriVio.ABResource;
using UnityEngine;
using XLua;

namespace XLuaWay
{
    /// <summary>
    /// Runs the game's Lua: one Lua environment; scripts are found by their dotted path under the
    /// Lua folder of the persistent data (copied there from StreamingAssets with the rest).
    /// StartHotfix runs HotfixMain.Start and StopHotfix its Stop; StartGame runs GameMain.Start;
    /// each is skipped when its script is not there. Errors are logged, never thrown.
    /// </summary>
    public class XLuaManager : MonoBehaviour
    {
        public const string LuaFolderName = "Lua";
        public const string HotfixMainScript = "HotfixMain";
        public const string GameMainScript = "GameMain";

        public static XLuaManager Instance { get; private set; }

        private LuaEnv m_luaEnv;
        private bool m_isHotfixStarted;

        private void Awake()
        {
            Instance = this;
        }

        /// <summary>Waits a frame for the Lua folder to be in place.</summary>
        public IEnumerator LoadConfigCoro()
        {
            yield return null;
            if (!Directory.Exists(LuaRoot()))
            {
                DebugHelper.LogWarning("XLuaManager, no Lua folder at {0}", LuaRoot());
            }
        }

        public void OnInit()
        {
            if (null != m_luaEnv) return;
            m_luaEnv = new LuaEnv();
            m_luaEnv.AddLoader(LoadLuaFile);
            DebugHelper.Log("XLuaManager OnInit");
        }

        public void StartHotfix(bool isRestart)
        {
            if (isRestart) StopHotfix();
            if (!HasScript(HotfixMainScript)) return;
            SafeDoString(string.Format("require('{0}')", HotfixMainScript));
            SafeDoString(string.Format("if {0} and {0}.Start then {0}.Start() end", HotfixMainScript));
            m_isHotfixStarted = true;
        }

        public void StopHotfix()
        {
            if (!m_isHotfixStarted) return;
            SafeDoString(string.Format("if {0} and {0}.Stop then {0}.Stop() end", HotfixMainScript));
            m_isHotfixStarted = false;
        }

        public void StartGame()
        {
            if (!HasScript(GameMainScript)) return;
            SafeDoString(string.Format("require('{0}')", GameMainScript));
            SafeDoString(string.Format("if {0} and {0}.Start then {0}.Start() end", GameMainScript));
        }

        /// <summary>Loads a script again by its dotted path, dropping what require kept of it.</summary>
        public void ReloadScript(string fullPath)
        {
            SafeDoString(string.Format("package.loaded['{0}'] = nil\nrequire('{0}')", fullPath));
        }

        /// <summary>Runs a chunk; an error is logged and the game goes on.</summary>
        public void SafeDoString(string chunk)
        {
            if (null == m_luaEnv)
            {
                DebugHelper.LogError("XLuaManager, Lua not started: {0}", chunk);
                return;
            }
            try
            {
                m_luaEnv.DoString(chunk);
            }
            catch (LuaException e)
            {
                DebugHelper.LogError("XLuaManager, Lua error: {0}\n{1}", e.Message, chunk);
            }
        }

        public void Dispose()
        {
            if (null == m_luaEnv) return;
            m_luaEnv.Dispose();
            m_luaEnv = null;
            m_isHotfixStarted = false;
        }

        private void Update()
        {
            if (null != m_luaEnv) m_luaEnv.Tick();
        }

        private static string LuaRoot()
        {
            return AssetBundleUtility.GetPersistentDataPath(LuaFolderName);
        }

        private static string ScriptPath(string dottedPath)
        {
            return Path.Combine(LuaRoot(), dottedPath.Replace('.', '/') + ".lua");
        }

        private static bool HasScript(string dottedPath)
        {
            return File.Exists(ScriptPath(dottedPath));
        }

        private static byte[] LoadLuaFile(ref string filepath)
        {
            string file = ScriptPath(filepath);
            if (!File.Exists(file)) return null;
            filepath = file;
            return File.ReadAllBytes(file);
        }
    }
}
