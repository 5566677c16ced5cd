using System.Collections.Generic;
using System.IO;
using SysaRix.JalriVio.ABResource;
using UnityEngine;
using UnityEngine.U2D;

namespace SysaRix.EG_Unity
{
    /// <summary>
    /// Synchronous asset loading: a path the asset map holds comes from its bundle (the one the
    /// AssetBundleManager holds, else the bundle file read here once); any other from Resources.
    /// </summary>
    public static class ResourceManager
    {
        private static readonly Dictionary<string, AssetBundle> m_bundles = new Dictionary<string, AssetBundle>();

        public static GameObject LoadPrefab(string path, bool isCache)
        {
            return LoadAsset<GameObject>(path, isCache);
        }

        public static T LoadAsset<T>(string path, bool isCache = true) where T : Object
        {
            if (string.IsNullOrEmpty(path)) return null;
            T asset = LoadFromBundle<T>(path);
            return null != asset ? asset : Resources.Load<T>(path);
        }

        private static T LoadFromBundle<T>(string path) where T : Object
        {
            AssetBundleManager abm = AssetBundleManager.Instance;
            // The map exists once StartUpCoro has begun (it names the manifest bundle first).
            if (null == abm || string.IsNullOrEmpty(AssetBundleManager.ManifestBundleName)) return null;
            string abPath = null, assetPath = null;
            if (!abm.MapAssetPath(path, out abPath, out assetPath) && !abm.MapAssetPath(path + Suffix(typeof(T)), out abPath, out assetPath))
            {
                return null;
            }
            T cached = abm.GetAssetCache(assetPath) as T;
            if (null != cached) return cached;
            AssetBundle ab = abm.GetABCache(abPath);
            if (null == ab && !m_bundles.TryGetValue(abPath, out ab))
            {
                string file = AssetBundleUtility.GetPersistentDataPath(abPath);
                ab = File.Exists(file) ? AssetBundle.LoadFromFile(file) : null;
                m_bundles[abPath] = ab;
            }
            return null == ab ? null : ab.LoadAsset<T>(Path.GetFileName(assetPath));
        }

        private static string Suffix(System.Type t)
        {
            if (t == typeof(GameObject)) return ".prefab";
            if (t == typeof(SpriteAtlas)) return ".spriteatlas";
            if (t == typeof(TextAsset)) return ".bytes";
            return ".png";
        }
    }

    /// <summary>A MonoBehaviour singleton: made on first Instance on its own GameObject, kept across loads.</summary>
    public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
    {
        private static T m_instance;

        public static T Instance
        {
            get
            {
                if (null == m_instance)
                {
                    GameObject go = new GameObject(typeof(T).Name);
                    Object.DontDestroyOnLoad(go);
                    m_instance = go.AddComponent<T>();
                }
                return m_instance;
            }
        }
    }
}
