/*
 * Example component that loads one prefab path through the asset bundle system and parents the
 * instance under UIRoot. Start turns on the DebugHelper flags, sets up ViewFactory and the
 * ModuleManager domain, then runs CorTest_C. CorTest_C waits for AssetBundleManager start-up
 * before asking ViewFactoryExtension to instantiate the prefab asynchronously. Pressing A loads
 * the same prefab through a callback, and CorTestA shows the manual loader steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SysaRix.EG_Debuger;
using SysaRix.JalriVio.ABResource;
using SysaRix.EG_Unity.RecyclablePool;
using SysaRix;

namespace ElmeTia.Example
{
    public class ExampleTest_AB_Basic : MonoBehaviour
    {

        public Transform UIRoot;            // UI的根节点用于设置挂载

        private GameObject TestUIA_Prefab;  // 资源对象
        public GameObject TestUIA_GO;       // 实列化出来的GO


        // Use this for initialization
        void Start () {
            DebugHelper.EnableLog = true;
            DebugHelper.EnableTime = true ;
            DebugHelper.EnableSave = true;

            InitClientServices() ;
            // 开协程加载资源包
            StartCoroutine (CorTest_C ());
        }

        // Update is called once per frame
        void Update () {
            // GetKeyUp fires once per release, so each press creates one more instance, and
            // TestUIA_GO is overwritten to point at the newest one.
            if (Input.GetKeyUp (KeyCode.A)) {
                Test_B ();
            }
        }
            
        /// <summary>
        ///   客户端的一些基础工具服务初始化
        /// </summary>
        private void InitClientServices()
        {
            ViewFactory.Init(this.transform);

            Singleton<ModuleManager>.Instance.SetDomain("ElmeTia.Module") ;
        }



        #region Case AB 加载测试
        void Test_B () {
            // 静态方式加载资源
            AssetBundleManagerExtension.LoadAssetExtend("ABRawRes/FolderA/TestB/SC_ABTest.prefab", typeof(GameObject), (prefabGO) => {
                // A failed load or a non-GameObject result is logged and nothing is instantiated.
                if (null == prefabGO) {
                    Debug.LogError("LoadAssetExtend err : ");
                    return;
                }
                this.TestUIA_GO = GameObject.Instantiate(prefabGO as GameObject);
                // Passing false keeps the prefab's local position, rotation and scale instead of
                // its world placement.
                this.TestUIA_GO.transform.SetParent(this.UIRoot, false);
            });

        }

    
        /// <summary>
        /// 协程自动化ABAsset加载(包括依存包下载)
        /// </summary>
        /// <returns></returns>
        private IEnumerator CorTest_C () {
            /// 1 资源包加载器
            yield return StartCoroutine(AssetBundleManager.Instance.StartUpCoro());

            /// 2 异步加载依赖资源包中资源内容
            string abName = "ABRawRes/FolderA/TestB/SC_ABTest.prefab"; 

            // Thanks to the yield above, this runs only after StartUpCoro has finished.
            ViewFactoryExtension.Instance.InstanceViewAsync(abName, (go) => { go.transform.SetParent(this.UIRoot, false); });
        }


        IEnumerator CorTestA ()
        {
            /// 1 资源包加载器
            yield return StartCoroutine(AssetBundleManager.Instance.StartUpCoro());

            /// 2 异步加载依赖资源包中资源内容
            string abName = "ABRawRes/FolderA/TestB/SC_ABTest.prefab"; 
            BaseAssetAsyncLoader bundleLoadAssetOperation = AssetBundleManager.Instance.LoadAssetAsync(abName, typeof(GameObject));

            // Suspends the coroutine until the loader reports completion.
            yield return bundleLoadAssetOperation;

            this.TestUIA_Prefab = bundleLoadAssetOperation.Asset as GameObject;           // Bundle Do Dispose 将不存在
            // The loader is disposed before the null check, so it is released even when the load
            // failed.
            bundleLoadAssetOperation.Dispose();


            if (null == this.TestUIA_Prefab)
            {
                Debug.LogError("LoadAssetAsync err : ");
                yield break;            
            }

            // Instantiate Prefab
            this.TestUIA_GO = GameObject.Instantiate(this.TestUIA_Prefab) ;
            this.TestUIA_GO.transform.SetParent(this.UIRoot, false);              // 注意坐标信息不一样啊
        }
        #endregion


        #region Coroutine Helper
        IEnumerator Test_SelfCoro_A ()
        {
            Debug.Log("Test_SelfCoro_A " + 1);
            yield return new WaitForSeconds(1.0f);
            Debug.Log("Test_SelfCoro_A " + 2);
            yield return new WaitForSeconds(1.0f);

            // Stops every coroutine on this MonoBehaviour, including this one when it was started
            // here, so the later logs show how far it still gets.
            this.StopAllCoroutines();

            Debug.Log("Test_SelfCoro_A " + 3);
            yield return new WaitForSeconds(1.0f);
            Debug.Log("Test_SelfCoro_A " + 4);
            yield return new WaitForSeconds(1.0f);
        }

        /// <summary>
        /// Same one-second log sequence without the stop, handy as a partner that StopAllCoroutines
        /// in Test_SelfCoro_A cuts short.
        /// </summary>
        IEnumerator Test_SelfCoro_B ()
        {
            Debug.Log("Test_SelfCoro_B " + 1);
            yield return new WaitForSeconds(1.0f);
            Debug.Log("Test_SelfCoro_B " + 2);
            yield return new WaitForSeconds(1.0f);
            Debug.Log("Test_SelfCoro_B " + 3);
            yield return new WaitForSeconds(1.0f);
            Debug.Log("Test_SelfCoro_B " + 4);
            yield return new WaitForSeconds(1.0f);
        }
        #endregion
    }
}
