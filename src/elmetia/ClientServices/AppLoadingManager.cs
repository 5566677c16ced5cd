/*
 * Shows the common loading page and hands it the scene to load, so the page does the loading and
 * later runs the callback.
 */
using System;
using SysaRix;
using UnityEngine;
using ElmeTia.UI;

namespace ElmeTia.ClientServices
{
    public class AppLoadingManager
    {
        /// <summary>
        /// 打开loading页面，由loading页面加载场景，加载完毕后回调
        /// </summary>
        public static void LoadingScene(string sceneStr, Action onLoadEnd)
        {
            Singleton<SysaRix.EG_Unity.UI.UIManager>.Instance.OpenPage("UI/Common/UIAppLoading", null);
            // The page is opened first so that GetUI can find it under the same path.
            Singleton<SysaRix.EG_Unity.UI.UIManager>.Instance.GetUI<UIAppLoading>("UI/Common/UIAppLoading").LoadScene(sceneStr, onLoadEnd);
        }
    }
}
