/*
 * Bridges the iOS App Store plugin and StoreModule. The native functions are bound from the app
 * binary, and plugin results come back through the private OnSucess and OnFailed methods, which
 * hand the receipt or error text to StoreModule. BuyIOSProduct does not reach the native side; it
 * logs the product ID and reports a simulated success through FakeBuySuccess. Each StoreModule
 * hand-off is skipped silently when the module is not registered.
 */
using System.Runtime.InteropServices;
using UnityEngine;
using SysaRix;
using ElmeTia.Module;

using SysaRix.EG_Debuger;

using ElmeTia.ConfigData;

namespace ElmeTia.PlatformHelp
{
    public class IOSIAPHelper : MonoBehaviour
    {
        public static IOSIAPHelper Instance;
        public const string CallBackName = "IOSIAPHelper";

        void Awake()
        {
            // The last instance to wake wins, and the static field is not cleared when the object
            // is destroyed.
            Instance = this;
        }

        /// <summary>
        /// __Internal binds to functions linked into the iOS app itself, so calling these on
        /// another platform fails at run time.
        /// </summary>
        [DllImport("__Internal")]
        private static extern void InitAppStorePay(string s);

        [DllImport("__Internal")]
        private static extern bool IsProductAvailable();

        [DllImport("__Internal")]
        private static extern void RequestProductInfo(string s);

        [DllImport("__Internal")]
        private static extern void BuyProduct(string s);

        [DllImport("__Internal")]
        private static extern void HandlePaymentQueue();


        //--------------------------------------------------------------------------

        //直接调用 模拟购买成功
        public static void BuyIOSProduct(string proudctID)
        {
            DebugHelper.Log("<IOSIAP> buy : {0}", proudctID);
            Debug.LogFormat("<IOSIAP_UnityLog> buy : {0}", proudctID);

            // proudctID is only logged; no native purchase is started here.
            FakeBuySuccess();
        }

        //直接调用 模拟成功
        public static void FakeBuySuccess()
        {
            DebugHelper.Log("<IOSIAP> FakeBuySuccess");
            Debug.LogFormat("<IOSIAP_UnityLog> FakeBuySuccess");

            StoreModule storeM = Singleton<ModuleManager>.Instance.GetModule<StoreModule>();
            if (null != storeM)
            {
                storeM.OnFakeBuyProductSuccess();
            }
        }

        //plugin call-------------------------
        void AddProduct(string s)
        {
        }

        //plugin call
        void OnSucess(string receiptData)
        {
            // Being private with no C# caller, these handlers can only be invoked by name, so
            // renaming them breaks that route. The raw text is passed on unchanged.
            DebugHelper.Log("<IOSIAP> OnSucess : {0}", receiptData);
            Debug.LogFormat("<IOSIAP_UnityLog> OnSucess : {0}", receiptData);

            StoreModule storeM = Singleton<ModuleManager>.Instance.GetModule<StoreModule>();
            if (null != storeM)
            {
                storeM.OnBuyProductSuccess(receiptData);
            }
        }

        //plugin call
        void OnFailed(string s)
        {
            DebugHelper.Log("<IOSIAP> OnFailed : {0}", s);
            Debug.LogFormat("<IOSIAP_UnityLog> OnFailed : {0}", s);

            StoreModule storeM = Singleton<ModuleManager>.Instance.GetModule<StoreModule>();
            if (null != storeM)
            {
                storeM.OnBuyProductFailed(s);
            }
        }
    }
}
