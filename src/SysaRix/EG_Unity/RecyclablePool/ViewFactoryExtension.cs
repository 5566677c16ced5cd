/*
 * Asynchronous counterpart to ViewFactory.InstanceView, kept as a component on the ViewFactory
 * root so it can run coroutines. A pooled view from the shared Recycler is returned in the same
 * call when one exists. Otherwise the prefab is loaded through AssetBundleManager, then through
 * Resources, and the view is instantiated, tagged with its recycle type and passed on. The
 * callback therefore runs either immediately or on a later frame, and never when both loads fail.
 */
using SysaRix.EG_Debuger;
using SysaRix.JalriVio.ABResource;
using SysaRix.EG_Unity.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace SysaRix.EG_Unity.RecyclablePool
{
    public class ViewFactoryExtension : MonoBehaviour
    {
        private static ViewFactoryExtension m_Instance;
        /// <summary>
        /// Lazily adds itself to the root object found by name, so the root from ViewFactory.Init
        /// must exist before first access.
        /// </summary>
        public static ViewFactoryExtension Instance
        { 
           get
            {
                if(null == m_Instance)
                {
                    GameObject gameObject = GameObject.Find(ViewFactory.RooTName);
                    if (null == gameObject)
                    {
                        DebugHelper.LogWarning("Need Init ViewFactory First!");
                    }
                    m_Instance = gameObject.AddComponent<ViewFactoryExtension>();
                }
                return m_Instance;
            }
        }

        public void InstanceViewAsync(string resPath, Action<GameObject> callback)
        {
            IRecyclerViewObject recyclerObject = null;
            Recycler recycler = ViewFactory.GetRecycler();
            // Uses the same key scheme as ViewFactory, so sync and async calls share pooled views.
            recyclerObject = recycler.Pop(ViewFactory.ResPath2RecycleType(resPath)) as IRecyclerViewObject;
            if (recyclerObject != null)
            {
                //将对象初始化
                recyclerObject.GetGameObject().SetActive(true);
                recyclerObject.CreateInPool();
                if (null != callback)
                {
                    callback(recyclerObject.GetGameObject());
                }
                return;
            }
            else
            {
                // 没有可用，则重新加载预制
                this.StartCoroutine(InstanceViewFromPrefabCoro(resPath,(IRecyclerViewObject IRVObject)=> 
                {
                    recyclerObject = IRVObject;
                    if (recyclerObject != null)
                    {
                        //将对象初始化
                        recyclerObject.GetGameObject().SetActive(true);
                        recyclerObject.CreateInPool();
                        if (null != callback)
                        {
                            callback(recyclerObject.GetGameObject());
                        }
                    }
                }));
            }
        }

        private IEnumerator InstanceViewFromPrefabCoro(string resPath,Action<IRecyclerViewObject> callback)
        {
            GameObject prefabGO = null;
            string typeName = resPath;
            // LoadAssetAsync returns null when the path is not mapped; yielding null just waits
            // one frame.
            BaseAssetAsyncLoader loader = AssetBundleManager.Instance.LoadAssetAsync(resPath, typeof(GameObject));
            yield return loader;
            if (loader != null)
            {
                prefabGO = loader.Asset as GameObject;
                // The asset reference is taken before the loader is disposed.
                loader.Dispose();
            }

            //非热更系统
            if (null == prefabGO)
            {
                // Fallback for prefabs that are not packed into asset bundles.
                ResourceRequest request = Resources.LoadAsync<GameObject>(resPath);
                yield return request;
                if (request != null && request.isDone)
                {
                    prefabGO = request.asset as GameObject;
                }
            }

            // On failure the coroutine ends without calling back, so the caller's callback never
            // fires.
            if(null == prefabGO)
            {
                DebugHelper.LogWarning("InstanceViewFromPrefabCoro 失败: {0}", resPath);
                yield break;
            }

            // Unlike ViewFactory there is no default path, so the type always comes from resPath.
            typeName = ViewFactory.ResPath2RecycleType(typeName);
            IRecyclerViewObject cell = UnityEngine.GameObject.Instantiate(prefabGO).GetComponent<IRecyclerViewObject>();
            cell.SetRecycleType(typeName);
            if (null != callback)
            {
                callback(cell);
            }
        }
    }
}
