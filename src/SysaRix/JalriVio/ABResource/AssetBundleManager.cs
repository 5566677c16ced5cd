/*
 * Singleton component that loads asset bundles and assets. StartUpCoro must finish first, because
 * it reads the bundle manifest and the asset-to-bundle path mapping. LoadAssetAsync maps an asset
 * id to a bundle and an asset path, then returns a loader fed either from the asset cache or from
 * a bundle loader. The bundle loader queues web requests for the bundle and each of its
 * dependencies. Update advances the web requests (at most five in progress), the bundle loaders
 * and the asset loaders, dropping the finished ones. Per-bundle reference counts decide when
 * UnloadAB and UnloadUnusedABs unload a cached bundle.
 */
using SysaRix.EG_Debuger;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace SysaRix.JalriVio.ABResource
{
    public class AssetBundleManager : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake to the most recently awakened instance.
        /// </summary>
        public static AssetBundleManager Instance;
        public AssetPathMapping AssetPathMapping { get { return m_assetPathMapping; } }
        public static string     ManifestBundleName         { get; set; }

        /// <summary>
        /// Caps the web requests in progress; the rest wait in m_waitWebResourceRequests.
        /// </summary>
        private const int MAX_ASSETBUNDLE_CREATE_NUM = 5;
        /// <summary>
        /// 正在下载中的ab
        /// </summary>
        private List<ResourceWebRequester>              m_progressingWebResourceRequests = new List<ResourceWebRequester>();
        /// <summary>
        /// 等待队列
        /// </summary>
        private Queue<ResourceWebRequester>             m_waitWebResourceRequests = new Queue<ResourceWebRequester>();
        /// <summary>
        /// 正在下载的
        /// </summary>
        private Dictionary<string, ResourceWebRequester> m_allWebRequesting = new Dictionary<string, ResourceWebRequester>();
        /// <summary>
        /// Asset loaders updated each frame until done.
        /// </summary>
        private List<AssetAsyncLoader>                  m_progressingAssetAsyncLoaders = new List<AssetAsyncLoader>();

        /// <summary>
        /// When a bundle loader finishes, it releases one reference on its bundle and one on each
        /// dependency.
        /// </summary>
        private List<ABAsyncLoader>                     m_progressingABAsyncLoader = new List<ABAsyncLoader>();
        //ab包和使用数量
        private Dictionary<string, int>                 m_abRefCounts           = new Dictionary<string, int>();

        //资源缓存
        private Dictionary<string, UnityEngine.Object>  m_assetCache            = new Dictionary<string, UnityEngine.Object>();
        //ab包缓存
        private Dictionary<string, AssetBundle>         m_abCache               = new Dictionary<string, AssetBundle>();      

        private AssetPathMapping                        m_assetPathMapping;
        private ManifestExtension                       m_manifestExtension;

        private void Awake()
        {
            Instance = this;
        }

        private void Update()
        {
            // Web requests run first, so a bundle finished this frame is in m_abCache before the
            // bundle and asset loaders are updated.
            UpdateProsessingWebRequester();
            UpdateProsessingABAsyncLoader();
            UpdateProsessingAssetAsyncLoader();
        }

        /// <summary>
        /// Must complete before LoadAssetAsync, which uses m_assetPathMapping.
        /// </summary>
        public IEnumerator StartUpCoro()
        {
            DebugHelper.Log("AssetBundleManager StartUpCoro");
            ManifestBundleName = "ABs";
            //加载manifest ab 
            m_manifestExtension = new ManifestExtension();
            //加载资源路径 ab路径映射关系
            m_assetPathMapping = new AssetPathMapping();
            // Both file loads start before either is awaited, so they overlap.
            AssetBundleCreateRequest manifestABRequest          = AssetBundle.LoadFromFileAsync(AssetBundleUtility.GetPersistentDataPath(m_manifestExtension.ABName));
            AssetBundleCreateRequest assetPathMapRequest        = AssetBundle.LoadFromFileAsync(AssetBundleUtility.GetPersistentDataPath("Assetsmap_Bytes"));

            yield return manifestABRequest;
            AssetBundle manifestAB                              = manifestABRequest.assetBundle;
            m_manifestExtension.LoadFromAB(manifestAB);
            // Unload(false) frees the bundle but keeps whatever LoadFromAB already loaded from it.
            manifestAB.Unload(false);

            yield return assetPathMapRequest;
            AssetBundle assetPathMapAB                          = assetPathMapRequest.assetBundle;
            // The mapping text is an asset named by m_assetPathMapping.ABName inside the
            // "Assetsmap_Bytes" bundle.
            TextAsset textAsset                                 = assetPathMapAB.LoadAsset<TextAsset>(m_assetPathMapping.ABName);
            if (null != textAsset)
            {
                m_assetPathMapping.Init(textAsset.text);
            }
            // The bundle is unloaded with its objects once Init has consumed the text.
            assetPathMapAB.Unload(true);

            DebugHelper.Log("AssetBundleManager 启动完成");
        }

        /// <summary>
        /// Waits for the three in-progress lists to empty in turn, then unloads every cached bundle
        /// with its objects and clears the caches and counts.
        /// </summary>
        public IEnumerator ShutDownCoro()
        {
            DebugHelper.Log("AssetBundleManager ShutDownCoro");
            yield return new WaitUntil(() =>
            {
                return m_progressingWebResourceRequests.Count == 0;
            }
            );
            yield return new WaitUntil(() =>
            {
                return m_progressingABAsyncLoader.Count == 0;
            }
            );
            yield return new WaitUntil(() =>
            {
                return m_progressingAssetAsyncLoaders.Count == 0;
            }
            );
            foreach (AssetBundle assetBundle in m_abCache.Values)
            {
                if (null != assetBundle)
                {
                    assetBundle.Unload(true);
                }
            }
            m_assetCache.Clear();
            m_abCache.Clear();
            m_abRefCounts.Clear();

            DebugHelper.Log("AssetBundleManager 关闭完成");
        }

        public BaseAssetAsyncLoader LoadAssetAsync(string assetIDStr, Type type)
        {
            string assetBundlePath = null;
            string assetRealPath = null;
            // Returns null when the id is not mapped; otherwise the loader is registered for
            // per-frame updates.
            if(!m_assetPathMapping.MapAssetPath(assetIDStr,out assetBundlePath, out assetRealPath))
            {
                DebugHelper.LogWarning("can't find assetbundle for asset: {0}", assetIDStr);
                return null;
            }

            AssetAsyncLoader assetAsyncLoader = AssetAsyncLoader.Get();
            m_progressingAssetAsyncLoaders.Add(assetAsyncLoader);

            // A cached asset is handed to the loader directly, with no bundle load and no
            // reference counted.
            if (IsAssetLoaded(assetRealPath))
            {
                assetAsyncLoader.Init(assetRealPath, GetAssetCache(assetRealPath));
                return assetAsyncLoader;
            }
            else
            {
                BaseABAsyncLoader baseABAsyncLoader = LoadABAsyncLoader(assetBundlePath);
                assetAsyncLoader.Init(assetRealPath, baseABAsyncLoader);
            }
            return assetAsyncLoader;
        }

        /// <summary>
        /// Every call adds a reference to the bundle and to each dependency on top of the one added
        /// when a request is queued. A fresh bundle therefore reaches 2. The finished web request
        /// drops one, before the bundle is cached. The finished bundle loader drops the other, and
        /// at zero UnloadAB unloads the now-cached bundle with Unload(false). An already cached
        /// bundle only reaches 1.
        /// </summary>
        public BaseABAsyncLoader LoadABAsyncLoader(string abPath)
        {
            var abLoader = ABAsyncLoader.Get();
            m_progressingABAsyncLoader.Add(abLoader);

            //1，处理manifest依赖
            List<string> allDependencies = m_manifestExtension.GetAllABDependencies(abPath);
            for (int i = 0; i < allDependencies.Count; i++)
            {
                // Empty entries and the bundle itself are skipped, matching
                // UnloadABAllDependenices.
                if (string.IsNullOrEmpty(allDependencies[i])) continue;
                if (allDependencies[i] == abPath) continue;

                CreateABAsyncCreater(allDependencies[i]);
                IncreaseABRefenceCount(allDependencies[i]);
            }
            // The array still contains any skipped empty or self entries.
            abLoader.Init(abPath, allDependencies.ToArray());

            CreateABAsyncCreater(abPath);
            IncreaseABRefenceCount(abPath);
            return abLoader;
        }

        /// <summary>
        /// Queues a request initialised with true, unlike CreateABAsyncCreater's false, and adds no
        /// reference. Dictionary.Add throws if a request for abPath is already pending.
        /// </summary>
        public ResourceWebRequester RequestAssetBundleAsync(string abPath) {
            ResourceWebRequester resourceWebRequester = ResourceWebRequester.Get();
            string abUrl = AssetBundleUtility.GetABFileUrl(abPath);
            resourceWebRequester.Init(abPath, abUrl, true);
            m_waitWebResourceRequests.Enqueue(resourceWebRequester);
            m_allWebRequesting.Add(abPath, resourceWebRequester);
            return resourceWebRequester;
        }

        /// <summary>
        /// Clears only the asset cache; cached bundles and counts are unchanged.
        /// </summary>
        public void ClearAssetsCache() {
            m_assetCache.Clear();
        }

        /// <summary>
        /// Drops one reference per dependency with the same skips as LoadABAsyncLoader; this does
        /// nothing before StartUpCoro has created the manifest.
        /// </summary>
        private void UnloadABAllDependenices(string abIDStr)
        {
            if (null == m_manifestExtension)
            {
                return;
            }
            List<string> allDependencies = m_manifestExtension.GetAllABDependencies(abIDStr);
            for (int i = 0; i < allDependencies.Count; i++)
            {
                if (string.IsNullOrEmpty(allDependencies[i])) continue;
                if (allDependencies[i] == abIDStr) continue;

                UnloadAB(allDependencies[i]);
            }
        }

        /// <summary>
        /// Drops one reference. Returns true only when the count is then zero and the bundle was in
        /// m_abCache, which it is unloaded from.
        /// </summary>
        private bool UnloadAB(string abIDStr, bool isUnloadAllLoadedObjects = false)
        {
            // A count already at zero stays at zero; the bundle is then unloaded if still cached.
            if (GetABRefenceCount(abIDStr) <= 0 && !IsABLoaded(abIDStr))
            {
                return false;
            }

            // For example, a count of 2 becomes 1 and the bundle stays cached.
            if (DecreaseABRefenceCount(abIDStr) > 0)
            {
                return false;
            }

            AssetBundle ab = GetABCache(abIDStr);
            if (null != ab)
            {
                DebugHelper.Log("UnloadAB act : {0}", abIDStr);
                ab.Unload(isUnloadAllLoadedObjects);
                RemoveABCache(abIDStr);
                return true;
            }
            // The count reached zero but the bundle was not cached, e.g. while its web request is
            // still running.
            return false;
        }
        /// <summary>
        /// Refuses while references remain. A true result only means the count was zero, not that a
        /// bundle was actually unloaded.
        /// </summary>
        public bool TryUnloadAB(string abIDStr, bool isUnloadAllLoadedObjects = false) {
            int count = GetABRefenceCount(abIDStr);
            if (count > 0)
            {
                return false;
            }

            UnloadAB(abIDStr, isUnloadAllLoadedObjects);

            return true;
        }

        /// <summary>
        /// 每帧调用卸载
        /// </summary>
        public void UnloadUnusedABs(bool isUnloadAllLoadedObjects = false) {
            int count = 0;
            bool hasUnloadAB;
            // Each pass calls UnloadAB on every zero-count entry, and passes repeat until one
            // unloads nothing.
            do
            {
                hasUnloadAB = false;
                var it = m_abRefCounts.GetEnumerator();
                while (it.MoveNext())
                {
                    string item = it.Current.Key;
                    if (it.Current.Value <= 0)
                    {
                        if (UnloadAB(item, isUnloadAllLoadedObjects))
                        {
                            count++;
                            hasUnloadAB = true;
                        }
                    }
                }
            } while (hasUnloadAB);
        }

        private void UpdateProsessingWebRequester()
        {   
            // Iterates backwards so RemoveAt does not skip the next element.
            for (int i = m_progressingWebResourceRequests.Count - 1; i >= 0; i--)
            {
                var creater = m_progressingWebResourceRequests[i];
                creater.Update();
                if(creater.IsDone())
                {
                    m_progressingWebResourceRequests.RemoveAt(i);
                    m_allWebRequesting.Remove(creater.AssetbundleName);

                    // 释放依赖计数记录
                    UnloadAB(creater.AssetbundleName, false);

                    if (creater.IsNoCache)
                    {
                        // Returns from the whole method, so the remaining requests and the start
                        // of queued ones wait until the next frame, and this requester is neither
                        // cached nor disposed here.
                        return;
                    }
                    //缓存ab对象
                    this.AddABCache(creater.AssetbundleName, creater.Assetbundle);

                    creater.Dispose();
                }
            }

            //每帧最多执行MAX_ASSETBUNDLE_CREATE_NUM个创建
            int toLoadNum = MAX_ASSETBUNDLE_CREATE_NUM - m_progressingWebResourceRequests.Count;
            for (; toLoadNum > 0 && m_waitWebResourceRequests.Count > 0; toLoadNum--)
            {
                ResourceWebRequester creater = m_waitWebResourceRequests.Dequeue();
                if (null == creater)
                {
                    // A null queue entry stops starting requests for this frame.
                    break;
                }

                creater.Start();
                m_progressingWebResourceRequests.Add(creater);
            }
        }

        private void UpdateProsessingABAsyncLoader()
        {
            for (int i = m_progressingABAsyncLoader.Count - 1; i >= 0; i--)
            {
                var creater = m_progressingABAsyncLoader[i];
                creater.Update();
                if (creater.IsDone())
                {
                    // Mirrors the references LoadABAsyncLoader added: one on the bundle and one on
                    // each dependency.
                    UnloadAB(creater.AssetbundlePath);
                    UnloadABAllDependenices(creater.AssetbundlePath);
                    m_progressingABAsyncLoader.RemoveAt(i);
                }
            }
        }

        private void UpdateProsessingAssetAsyncLoader()
        {
            for (int i = m_progressingAssetAsyncLoaders.Count - 1; i >= 0; i--)
            {
                AssetAsyncLoader assetAsyncLoader = m_progressingAssetAsyncLoaders[i];
                assetAsyncLoader.Update();
                if (assetAsyncLoader.IsDone())
                {
                    // Finished asset loaders are only removed from the list here, not disposed.
                    m_progressingAssetAsyncLoaders.RemoveAt(i);
                }
            }
        }

        public UnityEngine.Object GetAssetCache(string assetPath)
        {
            // Returns null both when the path is absent and when it was cached as null.
            UnityEngine.Object asset = null;
            m_assetCache.TryGetValue(assetPath, out asset);
            return asset;
        }

        public bool IsAssetLoaded(string assetPath)
        {
            return m_assetCache.ContainsKey(assetPath);
        }

        public bool IsABLoaded(string abPath)
        {
            return m_abCache.ContainsKey(abPath);
        }

        /// <summary>
        /// 解决已加载的AB包中对象可能找不到AssetPath情况
        /// </summary>
        public void AddAssetsInABCache(string abPath)
        {
            if (!IsABLoaded(abPath))
            {
                DebugHelper.LogWarning("尝试加载未载入的AB包资源,{0}", abPath);
                return;
            }
            // Each mapped asset of the bundle that is not yet cached is loaded by its last path
            // segment, e.g. "UI/Icons/star" loads "star".
            var AB = GetABCache(abPath);
            var allAssetPaths = m_assetPathMapping.GetAllAssetPaths(abPath);
            foreach (var assetPath in allAssetPaths)
            {
                if (!IsAssetLoaded(assetPath))
                {
                    string[] assetPathParts = assetPath.Split('/');
                    string assetName = assetPathParts[assetPathParts.Length - 1];
                    var assetObject = null == AB? null:AB.LoadAsset(assetName);
                    AddAssetCache(assetPath, assetObject);
                }
            }
        }

        public AssetBundle GetABCache(string abPath)
        {
            AssetBundle ab = null;
            m_abCache.TryGetValue(abPath, out ab);
            return ab;
        }

        public ResourceWebRequester GetABAsyncCreater(string abPath)
        {
            ResourceWebRequester resourceWebRequester = null;
            // Finds a requester that is queued or in progress; null once it has finished.
            m_allWebRequesting.TryGetValue(abPath, out resourceWebRequester);
            return resourceWebRequester;
        }

        public bool MapAssetPath(string assetIDStr, out string abPackagePath, out string assetPackage)
        {
            return m_assetPathMapping.MapAssetPath(assetIDStr, out abPackagePath, out assetPackage);
        }

        protected int GetABRefenceCount(string abPath)
        {
            int count = 0;
            m_abRefCounts.TryGetValue(abPath, out count);
            return count;
        }

        protected int IncreaseABRefenceCount(string abPath)
        {
            int count = 0;
            m_abRefCounts.TryGetValue(abPath, out count);

            count++;
            m_abRefCounts[abPath] = count;
            return count;
        }

        protected int DecreaseABRefenceCount(string abPath)
        {
            int count = 0;
            m_abRefCounts.TryGetValue(abPath, out count);
            // Clamps at zero, so 0 and 1 both become 0. An absent path gets a stored 0 entry,
            // which UnloadUnusedABs then visits.
            count = (count - 1) > 0 ?  count - 1 : 0;
            m_abRefCounts[abPath] = count;
            return count;
        }

        protected bool CreateABAsyncCreater(string abPath)
        {
            // Does nothing for a bundle that is cached or already requested; otherwise it queues
            // the request and adds one reference, and the result tells whether it queued.
            if (IsABLoaded(abPath) || m_allWebRequesting.ContainsKey(abPath))
            {
                return false;
            }
            ResourceWebRequester resourceWebRequester = ResourceWebRequester.Get();
            string abUrl = AssetBundleUtility.GetABFileUrl(abPath);
            resourceWebRequester.Init(abPath, abUrl,false);
            m_waitWebResourceRequests.Enqueue(resourceWebRequester);
            m_allWebRequesting.Add(abPath, resourceWebRequester);
            IncreaseABRefenceCount(abPath);
            return true;
        }

        protected void AddAssetCache(string assetPath, UnityEngine.Object assetObject)
        {
            m_assetCache[assetPath] = assetObject;
        }
        protected void RemoveAssetCache(string assetPath)
        {
            m_assetCache.Remove(assetPath);
        }

        protected void AddABCache(string abPath, AssetBundle assetBundle)
        {
            // Overwrites any earlier entry without unloading it.
            m_abCache[abPath] = assetBundle;
        }

        protected void RemoveABCache(string abPath)
        {
            m_abCache.Remove(abPath);
        }
    }
}
