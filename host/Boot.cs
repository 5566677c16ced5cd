using System.Collections.Generic;
using System.IO;
using ElmeTia.ClientServices;
using ElmeTia.Farm;
using ElmeTia.GameLaunchData;
using SysaRix.JalriVio.ABResource;
using UnityEngine;

namespace ElmeTia.Host
{
    /// <summary>
    /// The boot scene, built in code as the scene would hold it: AppMain, GameLaunch and GameMain
    /// on one object, the scene singletons, the backdrops with the game map and the farm map,
    /// and the camera. Every Awake runs here, before the first frame runs any Start.
    /// </summary>
    public static class Boot
    {
        public const int GameMapHoles = 9;
        public const int FarmHoles = 9;

        /// <summary>
        /// Settings of a start: the servers' ports (platform, login, http) and the app's folders
        /// (persistent, streaming); what is not given keeps its default.
        /// </summary>
        public static void Configure(System.Collections.Generic.IDictionary<string, string> settings)
        {
            string v;
            if (settings.TryGetValue("platform", out v)) ElmeTia.ConfigData.GlobalConfig.PlatformServerPort = int.Parse(v);
            if (settings.TryGetValue("login", out v)) ElmeTia.ConfigData.GlobalConfig.LoginServerPort = int.Parse(v);
            if (settings.TryGetValue("http", out v))
            {
                com.unity3d.player.UnityPlayerActivity.Settings["HttpURL"] = "http://127.0.0.1:" + v + "/http";
                com.unity3d.player.UnityPlayerActivity.Settings["PayorderURL"] = "http://127.0.0.1:" + v + "/payorder";
            }
            if (settings.TryGetValue("persistent", out v)) Application.persistentDataPath = v;
            if (settings.TryGetValue("streaming", out v)) Application.streamingAssetsPath = v;
            if (settings.TryGetValue("device-id", out v)) com.unity3d.player.UnityPlayerActivity.Settings["DeviceId"] = v;
        }

        /// <summary>Installs StreamingAssets from res/ (as the app package would) and builds the scene.</summary>
        public static GameObject Scene()
        {
            CopyDir(Path.Combine(Prefabs.ResRoot, "StreamingAssets"), Application.streamingAssetsPath);
            com.unity3d.player.UnityPlayer.Reset();

            GameObject cam = new GameObject("Main Camera") { tag = "MainCamera" };
            cam.transform.position = new Vector3(0, 0, -10);
            cam.AddComponent<Camera>();

            GameObject app = new GameObject("AppMain");
            app.AddComponent<AppMain>();
            app.AddComponent<GameLaunch>();
            app.AddComponent<GameMain>();

            new GameObject("AssetBundleManager").AddComponent<AssetBundleManager>();
            new GameObject("AssetBundleManagerExtension").AddComponent<AssetBundleManagerExtension>();
            new GameObject("SpriteAtlasLoader").AddComponent<SpriteAtlasLoader>();
            Prefabs.Wire(new GameObject("AudioManager").AddComponent<AudioManager>());
            new GameObject("StoreFakeBuyUtils").AddComponent<ElmeTia.Store.StoreFakeBuyUtils>().IsCanFakeBuy = false;

            GameObject bgRoot = new GameObject("BGManager");
            bgRoot.SetActive(false);
            BGManager bg = bgRoot.AddComponent<BGManager>();
            bg.LoginBG = Child(bgRoot, "LoginBG");
            bg.HomeBG = Child(bgRoot, "HomeBG");
            bg.ClimbLevelsBG = Child(bgRoot, "ClimbLevelsBG");
            bg.GameMap = BuildGameMap(bgRoot);
            bg.FarmGameMap = BuildFarmMap(bgRoot);
            bgRoot.SetActive(true);
            return app;
        }

        private static GameObject Child(GameObject parent, string name)
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent.transform, false);
            go.SetActive(false);
            return go;
        }

        /// <summary>The hammer game's map, "GameMap": holes in a 3 x 3 grid.</summary>
        private static GameObject BuildGameMap(GameObject parent)
        {
            GameObject go = Child(parent, "GameMap");
            GameMap map = go.AddComponent<GameMap>();
            map.Holes = new List<Transform>();
            for (int i = 0; i < GameMapHoles; i++)
            {
                GameObject hole = new GameObject("Hole" + (i + 1));
                hole.transform.SetParent(go.transform, false);
                hole.transform.localPosition = new Vector3((i % 3 - 1) * 3f, (1 - i / 3) * 2.5f, 0);
                map.Holes.Add(hole.transform);
            }
            return go;
        }

        /// <summary>The farm's map: holes with VFarmHole, each with a tap area (a collider on layer 11).</summary>
        private static GameObject BuildFarmMap(GameObject parent)
        {
            GameObject go = Child(parent, "FarmGameMap");
            FarmGameMap map = go.AddComponent<FarmGameMap>();
            map.Holes = new List<Transform>();
            for (int i = 0; i < FarmHoles; i++)
            {
                GameObject hole = new GameObject("FarmHole" + (i + 1));
                hole.transform.SetParent(go.transform, false);
                hole.transform.localPosition = new Vector3((i % 3 - 1) * 3f, (1 - i / 3) * 2.5f, 0);
                // The tap area: a child collider on layer 11, as the farm's input looks for.
                GameObject area = new GameObject("TapArea") { layer = 11 };
                area.transform.SetParent(hole.transform, false);
                area.AddComponent<BoxCollider>().size = new Vector3(2f, 2f, 1f);
                VFarmHole vh = hole.AddComponent<VFarmHole>();
                vh.PathID = i + 1;
                Prefabs.Wire(vh);
                map.Holes.Add(hole.transform);
            }
            return go;
        }

        private static void CopyDir(string from, string to)
        {
            if (!Directory.Exists(from)) return;
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string dest = Path.Combine(to, Path.GetRelativePath(from, file));
                Directory.CreateDirectory(Path.GetDirectoryName(dest));
                File.Copy(file, dest, true);
            }
        }
    }
}
