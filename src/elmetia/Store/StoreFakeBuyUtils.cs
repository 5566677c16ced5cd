/*
 * Sends a test-payment request to the login server over HTTP when the IsCanFakeBuy switch is on.
 * StartFakeBuyHttp checks the switch and starts the FakeBuyHttp coroutine on this component. The
 * coroutine posts the user and pay IDs as a form and reports back to StoreModule only when the
 * request fails.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;

using SysaRix.EG_Debuger;

using SysaRix.EG_Unity.UI;
using SysaRix;

using ElmeTia.Utils;
using ElmeTia.GlobalUI;
using ElmeTia.Module;

namespace ElmeTia.Store
{
    public class StoreFakeBuyUtils : MonoBehaviour
    {
        public static StoreFakeBuyUtils Instance;

        /// <summary>
        /// Public, so Unity serializes it and it can be set in the Inspector. It defaults to false,
        /// which makes StartFakeBuyHttp do nothing.
        /// </summary>
        public bool IsCanFakeBuy;

        void Awake()
        {
            Instance = this;
        }

        public void StartFakeBuyHttp(int userID, int payID)
        {
            if (!IsCanFakeBuy)
            {
                return;
            }
            
            DebugHelper.Log("FakeBuyHttp buyAsk, userID {0}, payID {1}", userID, payID);
            StartCoroutine(FakeBuyHttp(userID, payID));
        }

        private IEnumerator FakeBuyHttp(int userID, int payID)
        {
            var form = new WWWForm();
            form.AddField("type", "testPay");
            form.AddField("userID", userID + "");
            form.AddField("payID", payID + "");

            // Port 2002 and the /interface path are fixed; only the host comes from the configured
            // login server IP.
            var url = string.Format("http://{0}:2002/interface", ConfigData.GlobalConfig.GetLoginServerIP());
            Debug.Log(url);
            
            var postRequest = UnityWebRequest.Post(url, form);

            yield return postRequest.SendWebRequest();

            if (postRequest.isNetworkError || postRequest.isHttpError)
            {
                DebugHelper.LogError("FakeBuyHttp error");
                UIAPI.ShowNotifyMessage(" 连接 支付 网络 请求错误");

                StoreModule storeM = Singleton<ModuleManager>.Instance.GetModule<StoreModule>();
                if (null != storeM)
                {
                    // Only this error path notifies StoreModule, with empty text. A successful
                    // post is only logged.
                    storeM.OnBuyProductFailed("");
                }
            }
            else
            {
                DebugHelper.Log("FakeBuyHttp buyAsk success");
            }
        }
    }
}
