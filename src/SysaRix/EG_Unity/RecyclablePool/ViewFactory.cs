/*
 * Static factory that hands out view GameObjects, reusing pooled ones from a shared Recycler
 * before it loads a prefab. Init must run first; it creates a root object under the given
 * transform. ReleaseView deactivates a view, parents it under that root and pushes it into the
 * pool. InstanceView pops from the pool by a recycle type derived from the resource path. Release
 * disposes the pooled objects, destroys the root and clears the flag so Init can run again.
 */
using System;
using UnityEngine;
using SysaRix.EG_Unity.UI;
using SysaRix.JalriVio.ABResource;
using SysaRix.EG_Debuger;

namespace SysaRix.EG_Unity.RecyclablePool
{
    public class ViewFactory
    {
        /// <summary>
        /// ViewFactoryExtension finds the root object by this name.
        /// </summary>
        public static string RooTName = "ViewFactoryT";
        private static Recycler m_recycler = new Recycler();
        /// <summary>
        /// Makes repeated Init calls no-ops until Release resets it.
        /// </summary>
        private static bool m_isInit = false;
        private static Transform m_rootT = null;

        public static void Init(Transform appMainT)
        {
            if (m_isInit)
            {
                return;
            }
            m_isInit = true;

            // Disposes anything left in the shared pool before the new root exists.
            m_recycler.ReleaseAll();

            GameObject go = new GameObject();
            go.name = RooTName;
            go.transform.SetParent(appMainT, false);
            m_rootT = go.transform;
            DebugHelper.Log("ViewFactory Init");
        }

        public static void Release()
        {
            m_recycler.ReleaseAll();
            if (null != m_rootT)
            {
                UnityEngine.GameObject.Destroy(m_rootT.gameObject);
            }
            m_rootT = null;
            m_isInit = false;
            DebugHelper.Log("ViewFactory Release");
        }

        public static void ForceRelease()
        {
            // Destroys the root directly, then runs Release, which also disposes the pool and
            // resets the init flag.
            GameObject.Destroy(m_rootT.gameObject);
            Release();
        }

        // 获取池中对象数量
        public static int GetObjsCountInPool()
        {
            if (null == m_rootT)
            {
                return 0;
            }
            // Counts the views parked under the root by ReleaseView, not the entries in the
            // recycler's stacks.
            return m_rootT.childCount;
        }

        // 获取池中对象信息
        public static string GetPoolInfos()
        {
            if (null == m_rootT)
            {
                return "";
            }
            // Returns an empty string before Init.
            return m_recycler.PoolInfoToStr();
        }

        public static Recycler GetRecycler()
        {
            return m_recycler;
        }
        
        public static GameObject InstanceView(string resPath, string defaultPath)
        {
            IRecyclerViewObject recyclerObject = null;
            if (!m_isInit)
            {
                DebugHelper.LogError("Can't use ViewFactory, UnInit");
            }
            else
            {
                // The pool key is the path with '/' replaced by '.'; before Init the pool is
                // skipped and a fresh instance is loaded.
                recyclerObject = m_recycler.Pop(ResPath2RecycleType(resPath)) as IRecyclerViewObject;
            }

            if (recyclerObject == null)
            {
                // 没有可用，则重新加载预制
                DebugHelper.Log("<RecyclablePool>, InstanceViewFromPrefab, type: {0}, count: {1}", resPath, GetObjsCountInPool());
                // The prefab load may fall back to defaultPath.
                recyclerObject = InstanceViewFromPrefab(resPath, defaultPath);
            }

            if (recyclerObject != null)
            {
                // Reactivates the view first, then lets the component reset itself through
                // CreateInPool.
                recyclerObject.GetGameObject().SetActive(true);
                recyclerObject.CreateInPool();
            }
            return recyclerObject.GetGameObject();
        }

        public static void ReleaseView(IRecyclerViewObject recyclerObject)
        {
            if (!m_isInit)
            {
                DebugHelper.LogError("Can't use ViewFactory, UnInit");
            }

            var itemObj = recyclerObject.GetGameObject();
            // ReleaseInPool runs while the view is still active and under its old parent;
            // SetParent with false keeps the local transform values.
            recyclerObject.ReleaseInPool();
            itemObj.transform.SetParent(m_rootT, false);
            itemObj.SetActive(false);

            // Pushed under the type set on the object at creation, not under a path given here.
            m_recycler.Push(recyclerObject);
        }

        private static IRecyclerViewObject InstanceViewFromPrefab(string resPath, string defaultPath)
        {
            GameObject prefabGO         = ResourceManager.LoadPrefab(resPath, true);
            string     typeName         = resPath;
            // If resPath fails to load, the recycle type comes from defaultPath. For example, a
            // missing "UI/Cell" with default "UI/Default" gives type "UI.Default", so that view is
            // later pooled under "UI.Default" and is not popped by InstanceView("UI/Cell").
            if (null == prefabGO)
            {
                prefabGO                = ResourceManager.LoadPrefab(defaultPath, true);
                typeName                = defaultPath;
            }
            typeName                    = ResPath2RecycleType(typeName);
            // The prefab root must carry a component that implements IRecyclerViewObject.
            IRecyclerViewObject cell    = UnityEngine.GameObject.Instantiate(prefabGO).GetComponent<IRecyclerViewObject>();
            cell.SetRecycleType(typeName);
            return cell;
        }

        public static string ResPath2RecycleType(string resPathName)
        {
            // For example, "UI/Panel/Cell" becomes "UI.Panel.Cell".
            return resPathName.Replace('/', '.');
        }
    }
}
