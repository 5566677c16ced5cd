/*
 * Wraps an asset request that is either already satisfied or still waiting on an asset bundle
 * loader, and keeps finished wrappers in a static pool for reuse. Callers take one with Get, call
 * one of the Init overloads, call Update until IsDone, then read Asset and call Dispose, which
 * clears the wrapper and returns it to the pool. When the bundle loader reports done, Update
 * fetches the asset from AssetBundleManager's cache by AssetPath and disposes the bundle loader.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SysaRix.EG_Debuger;

namespace SysaRix.JalriVio.ABResource 
{
    // AB包加载资源
    public class AssetAsyncLoader : BaseAssetAsyncLoader
    {
        protected bool isOver = false;
        protected BaseABAsyncLoader abLoader = null;

        /// <summary>
        /// Shared by all instances: Dispose enqueues into it and Get dequeues from it.
        /// </summary>
        private static Queue<AssetAsyncLoader> m_pool = new Queue<AssetAsyncLoader>();

        private static int m_sequence = 0;
        public static AssetAsyncLoader Get()
        {
            if (m_pool.Count > 0)
            {
                return m_pool.Dequeue();
            }
            // Only newly created loaders take a fresh sequence number, while pooled ones keep
            // theirs, so the first three new loaders get 1, 2 and 3.
            return new AssetAsyncLoader(++m_sequence);
        }

        public static void Recycle(AssetAsyncLoader creater)
        {
            m_pool.Enqueue(creater);
        }

        public AssetAsyncLoader(int sequence) {
            SequenceNo = sequence;
        }

        public void Init(string assetPath, Object asset) {
            AssetPath = assetPath;
            Asset = asset;
            abLoader = null;
            isOver = true;
        }

        public void Init(string assetPath, BaseABAsyncLoader abLoader) {
            AssetPath = assetPath;
            Asset = null;
            this.abLoader = abLoader;
            isOver = false;
        }

        public int SequenceNo {
            get;
            protected set;
        }

        public string AssetPath {
            get;
            protected set;
        }

        public override bool IsDone()
        {
            return isOver;
        }

        public override float GetProgress()
        {
            if (IsDone())
                return 1f;
            else
            {
                if (abLoader != null)
                    return abLoader.GetProgress();
                else
                    return 1f;
            }
        }

        public override void Update()
        {
            if (IsDone() || abLoader == null)
                return;
            isOver = abLoader.IsDone();

            if (!isOver)
                return;

            // 查询资源缓存
            Asset = AssetBundleManager.Instance.GetAssetCache(AssetPath);

            // 回收AB加载器
            abLoader.Dispose();
        }

        public override void Dispose()
        {
            isOver = true;
            AssetPath = null;
            Asset = null;

            Recycle(this);
        }
    }
}
