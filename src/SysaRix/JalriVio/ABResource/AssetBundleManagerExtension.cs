/*
 * Static callback wrappers over AssetBundleManager. Each starts a coroutine on this singleton that
 * waits for a loader, passes the asset or bundle to the callback, then disposes the loader. An
 * instance must have run Awake before either method is called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace SysaRix.JalriVio.ABResource
{
    public class AssetBundleManagerExtension : MonoBehaviour
    {
        public static AssetBundleManagerExtension Instance;
        void Awake()
        {
            Instance = this;
        }
        
        public static bool LoadAssetExtend(string assetIDStr, System.Type type, System.Action<Object> callBack)
        {
            Instance.StartCoroutine(Instance.LoadAssetCoro(assetIDStr, type, callBack));
            // Always returns true, before the load has finished.
            return true;
        }

        public static bool LoadABExtend(string abIDStr, System.Action<AssetBundle> callBack)
        {
            Instance.StartCoroutine(Instance.LoadABCoro(abIDStr, callBack));
            return true;
        }

        IEnumerator LoadAssetCoro(string assetIDStr, System.Type type, System.Action<Object> callBack)
        {
            BaseAssetAsyncLoader loader = AssetBundleManager.Instance.LoadAssetAsync(assetIDStr, type);
            // When the id was not mapped the loader is null, and yielding it waits one frame
            // before the coroutine exits without a callback.
            yield return loader;
            if(null == loader)
            {
                yield break;
            }
            if (null!= callBack)
            {
                callBack(loader.Asset);
            }
            // The loader is disposed only after the callback returns.
            loader.Dispose();
        }

        IEnumerator LoadABCoro(string abIDStr, System.Action<AssetBundle> callBack)
        {
            // This adds bundle and dependency references as described in LoadABAsyncLoader.
            BaseABAsyncLoader loader = AssetBundleManager.Instance.LoadABAsyncLoader(abIDStr);
            yield return loader;
            if (null == loader)
            {
                yield break;
            }
            if (null != callBack)
            {
                callBack(loader.Assetbundle);
            }
            loader.Dispose();
        }
    }
}
