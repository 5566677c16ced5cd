using System.IO;
using UnityEngine;

namespace SysaRix.JalriVio.ABResource
{
    /// <summary>Where bundles and their data live: the persistent folder, StreamingAssets, and bundle URLs.</summary>
    public static class AssetBundleUtility
    {
        /// <summary>The persistent folder, or a file under it; null gives the folder.</summary>
        public static string GetPersistentDataPath(string relativePath)
        {
            return Combine(Application.persistentDataPath, relativePath);
        }

        /// <summary>The StreamingAssets folder, or a file under it; null gives the folder.</summary>
        public static string GetStreamingAssetsPath(string relativePath)
        {
            return Combine(Application.streamingAssetsPath, relativePath);
        }

        /// <summary>The place a bundle is read from: its file in the persistent folder.</summary>
        public static string GetABFileUrl(string abPath)
        {
            return GetPersistentDataPath(abPath);
        }

        /// <summary>An asset id under the raw asset folder as a project asset path.</summary>
        public static string EditorAssetID2AssetPath(string assetID)
        {
            return "Assets/" + assetID;
        }

        private static string Combine(string root, string relativePath)
        {
            if (string.IsNullOrEmpty(relativePath)) return root;
            return Path.Combine(root, relativePath).Replace('\\', '/');
        }
    }

    /// <summary>
    /// The bundles' dependencies, read from the manifest bundle ("ABs"): its text asset
    /// "AssetBundleManifest" holds one line per bundle, "bundle:dep1,dep2".
    /// </summary>
    public class ManifestExtension
    {
        private readonly System.Collections.Generic.Dictionary<string, string[]> m_deps = new System.Collections.Generic.Dictionary<string, string[]>();

        public string ABName
        {
            get { return AssetBundleConfig.ABsRootName; }
        }

        public void LoadFromAB(AssetBundle ab)
        {
            m_deps.Clear();
            TextAsset text = null == ab ? null : ab.LoadAsset<TextAsset>("AssetBundleManifest");
            if (null == text) return;
            foreach (string raw in text.text.Replace("\r\n", "\n").Split('\n'))
            {
                string line = raw.Trim();
                int i = line.IndexOf(':');
                if (i <= 0) continue;
                string deps = line.Substring(i + 1).Trim();
                m_deps[line.Substring(0, i).Trim()] = deps.Length == 0 ? new string[0] : deps.Split(',');
            }
        }

        /// <summary>Every bundle abPath needs, directly or through another, each once.</summary>
        public System.Collections.Generic.List<string> GetAllABDependencies(string abPath)
        {
            var all = new System.Collections.Generic.List<string>();
            var todo = new System.Collections.Generic.Stack<string>();
            todo.Push(abPath);
            while (todo.Count > 0)
            {
                string[] deps;
                if (!m_deps.TryGetValue(todo.Pop(), out deps)) continue;
                foreach (string d in deps)
                {
                    string dep = d.Trim();
                    if (dep.Length == 0 || all.Contains(dep)) continue;
                    all.Add(dep);
                    todo.Push(dep);
                }
            }
            return all;
        }
    }

    /// <summary>Reads one bundle from its place; pooled like the other loaders.</summary>
    public class ResourceWebRequester : ResourceAsyncOperation
    {
        private static readonly System.Collections.Generic.Queue<ResourceWebRequester> m_pool = new System.Collections.Generic.Queue<ResourceWebRequester>();
        private AssetBundleCreateRequest m_request;
        private string m_url;
        private bool m_isOver;

        public static ResourceWebRequester Get()
        {
            return m_pool.Count > 0 ? m_pool.Dequeue() : new ResourceWebRequester();
        }

        public string AssetbundleName { get; private set; }
        public AssetBundle Assetbundle { get; private set; }
        public bool IsNoCache { get; private set; }

        public void Init(string abName, string url, bool noCache)
        {
            AssetbundleName = abName;
            m_url = url;
            IsNoCache = noCache;
            Assetbundle = null;
            m_request = null;
            m_isOver = false;
        }

        public void Start()
        {
            m_request = AssetBundle.LoadFromFileAsync(m_url);
        }

        public override void Update()
        {
            if (m_isOver || null == m_request) return;
            if (m_request.isDone)
            {
                Assetbundle = m_request.assetBundle;
                m_isOver = true;
            }
        }

        public override bool IsDone()
        {
            return m_isOver;
        }

        public override float GetProgress()
        {
            return m_isOver ? 1f : 0f;
        }

        public override void Dispose()
        {
            m_request = null;
            Assetbundle = null;
            m_pool.Enqueue(this);
        }
    }

    /// <summary>Done once a bundle and all it depends on are in the manager's cache; then its assets join the asset cache.</summary>
    public class ABAsyncLoader : BaseABAsyncLoader
    {
        private static readonly System.Collections.Generic.Queue<ABAsyncLoader> m_pool = new System.Collections.Generic.Queue<ABAsyncLoader>();
        private string[] m_dependencies;
        private bool m_isOver;

        public static ABAsyncLoader Get()
        {
            return m_pool.Count > 0 ? m_pool.Dequeue() : new ABAsyncLoader();
        }

        public void Init(string abPath, string[] dependencies)
        {
            AssetbundlePath = abPath;
            m_dependencies = dependencies ?? new string[0];
            Assetbundle = null;
            m_isOver = false;
        }

        public override void Update()
        {
            if (m_isOver) return;
            AssetBundleManager abm = AssetBundleManager.Instance;
            foreach (string dep in m_dependencies)
            {
                if (!string.IsNullOrEmpty(dep) && !abm.IsABLoaded(dep)) return;
            }
            if (!abm.IsABLoaded(AssetbundlePath)) return;
            Assetbundle = abm.GetABCache(AssetbundlePath);
            abm.AddAssetsInABCache(AssetbundlePath);
            m_isOver = true;
        }

        public override bool IsDone()
        {
            return m_isOver;
        }

        public override float GetProgress()
        {
            return m_isOver ? 1f : 0f;
        }

        public override void Dispose()
        {
            base.Dispose();
            m_pool.Enqueue(this);
        }
    }
}
