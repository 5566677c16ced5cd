/*
 * Runs the UI framework and resource loading in the test's own engine, stepping frames through
 * Engine where a coroutine must finish. UIManager opens pages and boxes, while UIAPI wraps the
 * message box and the keyed wait widget. ViewFactory pools views by path, and AssetBundleManager
 * maps asset paths to bundles read from persistentDataPath.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ElmeTia.GlobalUI;
using ElmeTia.UI;
using SysaRix;
using SysaRix.EG_Unity;
using SysaRix.EG_Unity.RecyclablePool;
using SysaRix.EG_Unity.UI;
using SysaRix.JalriVio.ABResource;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace ElmeTia.Tests
{
    /// <summary>The framework under the screens, in this process's own engine (one test at a time).</summary>
    [Collection("Engine")]
    public class FrameworkTests
    {
        private static void Frames(int n) { for (int i = 0; i < n; i++) Engine.Frame(); }

        [Fact]
        public void MessageBoxOverAPageCallsBackWithOneAndCloses()
        {
            Singleton<UIManager>.Instance.OpenPage("UI/Login/UILoginPage");
            List<int> clicks = new List<int>();
            UIWndMsgBox box = UIAPI.ShowWndMsgBox("hello", clicks.Add);
            Assert.Equal("hello", box.txtContent.text);
            // The box comes after the page in sibling order, so it sits above it.
            Assert.True(box.transform.GetSiblingIndex() > Singleton<UIManager>.Instance.GetUI("UI/Login/UILoginPage").transform.GetSiblingIndex());
            box.BtnOK.onClick.Invoke();
            Assert.Equal(new List<int> { 1 }, clicks);
            Assert.False(box.IsOpen);
            // Closing the box leaves the page under it open.
            Assert.True(Singleton<UIManager>.Instance.GetUI("UI/Login/UILoginPage").IsOpen);
        }

        [Fact]
        public void AWaitMessageStaysUntilItsOwnKeyIsClosed()
        {
            UIAPI.ShowDoingWaitMessage("loading", "keyA");
            UIAPI.ShowDoingWaitMessage("asking", "keyB");
            // Closing keyA alone keeps the widget up, because keyB still holds it.
            UIAPI.CloseDoingWaitMessage("keyA");
            Assert.True(Singleton<UIManager>.Instance.GetUI("UI/Common/UIWidgetDoingWait").IsOpen);
            UIAPI.CloseDoingWaitMessage("keyB");
            Assert.False(Singleton<UIManager>.Instance.GetUI("UI/Common/UIWidgetDoingWait").IsOpen);
        }

        [Fact]
        public void OpeningASecondPageClosesTheFirst()
        {
            Singleton<UIManager>.Instance.OpenPage("UI/Login/UILoginPage");
            Singleton<UIManager>.Instance.OpenPage("UI/GameLaunch/UIGameLaunchPage", new ElmeTia.GameLaunchData.LaunchProgressData());
            Assert.False(Singleton<UIManager>.Instance.GetUI("UI/Login/UILoginPage").IsOpen);
            Assert.True(Singleton<UIManager>.Instance.GetUI("UI/GameLaunch/UIGameLaunchPage").IsOpen);
        }

        [Fact]
        public void AReleasedViewComesBackFromThePoolForItsPathOnly()
        {
            ViewFactory.Init(new GameObject("App").transform);
            GameObject first = ViewFactory.InstanceView("UI/Common/ViewNotifyMessage", "UI/Common/ViewNotifyMessage");
            ViewFactory.ReleaseView(first.GetComponent<IRecyclerViewObject>());
            Assert.Same(first, ViewFactory.InstanceView("UI/Common/ViewNotifyMessage", "UI/Common/ViewNotifyMessage"));
            ViewFactory.ReleaseView(first.GetComponent<IRecyclerViewObject>());
            GameObject other = ViewFactory.InstanceView("UI/Common/ViewBubbleNumber_Gold", "UI/Common/ViewBubbleNumber_Gold");
            // A different path gets a new object, even though a released one is waiting in the
            // pool.
            Assert.NotSame(first, other);
            ViewFactory.Release();
        }

        [Fact]
        public void TheAssetMapSendsAMappedPathToItsBundleAndTheRestToResources()
        {
            // A new folder named by a GUID on each run keeps files from other runs out.
            string dir = Path.Combine(Path.GetTempPath(), "elmetia-ab-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Three files make up the bundle set: the manifest listing cfg.assetbundle, the map
            // pairing that bundle with Config/Rates.bytes, and the bundle holding that file's
            // text. Each begins with an #asset line naming what it holds.
            File.WriteAllText(Path.Combine(dir, "ABs"), "#asset AssetBundleManifest\ncfg.assetbundle:\n");
            File.WriteAllText(Path.Combine(dir, "Assetsmap_Bytes"), "#asset AssetsMap.bytes\ncfg.assetbundle,Config/Rates.bytes\n");
            File.WriteAllText(Path.Combine(dir, "cfg.assetbundle"), "#asset Config/Rates.bytes\nrate=3\n");
            string old = Application.persistentDataPath;
            // Pointing persistentDataPath at the folder makes the manager read these files, and
            // finally puts the old path back.
            Application.persistentDataPath = dir;
            try
            {
                AssetBundleManager abm = new GameObject("ABM").AddComponent<AssetBundleManager>();
                abm.StartCoroutine(abm.StartUpCoro());
                // Runs frames until the startup coroutine has loaded the map and the path
                // resolves.
                Assert.True(Engine.RunUntil(() => abm.MapAssetPath("Config/Rates.bytes", out _, out _)));
                abm.MapAssetPath("Config/Rates.bytes", out string bundle, out _);
                Assert.Equal("cfg.assetbundle", bundle);

                // Asked for without its extension, the mapped asset comes from the bundle,
                // carrying the text written above.
                Assert.Equal("rate=3", ResourceManager.LoadAsset<TextAsset>("Config/Rates").text);
                // An unmapped prefab path still loads, from Resources.
                Assert.NotNull(ResourceManager.LoadPrefab("UI/Login/UILoginPage", false).GetComponent<UILoginPage>());
            }
            finally
            {
                Application.persistentDataPath = old;
                // Clears the static manifest name so it does not carry over into other tests.
                AssetBundleManager.ManifestBundleName = null;
            }
        }
    }
}
