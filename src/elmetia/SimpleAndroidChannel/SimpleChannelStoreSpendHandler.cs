/*
 * Buys a product through the channel. RealAskToBuyProduct looks up the item's price in the
 * StoreModule and starts a coroutine on the SimpleAndroidChannelHelper singleton, because this
 * class has no MonoBehaviour of its own. The coroutine posts the session ID, item ID and fee to
 * the helper's pay order URL. On success it passes the JSON reply, with fee set, to the Java
 * ToBuyWithPrice method.
 */
namespace ElmeTia.SimpleAndroidChannel
{
    using SysaRix;
    using SysaRix.EG_Debuger;
    using SysaRix.EG_Unity;
    using ElmeTia;
    using ElmeTia.ClientServices;
    using ElmeTia.GlobalUI;
    using ElmeTia.Module;
    using ElmeTia.Store;
    using loginServer.pay.s2c;
    using LitJson;
    using System.Collections;
    using UnityEngine;
    using UnityEngine.Networking;

    public class SimpleChannelStoreSpendHandler : IStoreSpendHandler
    {
        private int m_OrderType;

        public void Close()
        {
        }

        private IEnumerator ChannelHttpQueryPayOrderID(int poiID, float price)
        {
            WWWForm form = new WWWForm();
            form.AddField("sessionID", Singleton<PlatformServerOnlineManager>.Instance.SessionID);
            form.AddField("payItemID", poiID.ToString());
            // Two decimals in invariant culture keep '.' as the separator whatever the device
            // locale, for example 6 becomes "6.00" and 0.5 becomes "0.50".
            form.AddField("fee", price.ToString("F2", System.Globalization.CultureInfo.InvariantCulture));
            // The URL is empty unless Java has already called AndroidCall_SetHttpPayorderURL.
            UnityWebRequest payOrder = UnityWebRequest.Post(MonoSingleton<SimpleAndroidChannelHelper>.Instance.HttpPayorderURL, form);
            yield return payOrder.SendWebRequest();
            if (payOrder.isNetworkError || payOrder.isHttpError)
            {
                DebugHelper.LogError("ChannelHttpQueryPayOrderID error", new object[0]);
                UIAPI.ShowNotifyMessage(" 连接 支付 网络 请求错误");
            }
            else
            {
                string text = payOrder.downloadHandler.text;
                DebugHelper.Log("ChannelHttpQueryPayOrderID success, {0}", new object[] { text });
                JsonData data = JsonMapper.ToObject(text);
                // Fee is overwritten with the same locally formatted price that was sent, whatever
                // the server reply held.
                data["fee"] = price.ToString("F2", System.Globalization.CultureInfo.InvariantCulture);
                MonoSingleton<SimpleAndroidChannelHelper>.Instance.JavaMainActivity.Call("ToBuyWithPrice", new object[] { data.ToJson() });
            }
        }

        public void OnRsqQueryPayOrderID(QueryPayOrderID queryPayOrderID)
        {
        }

        public void RealAskToBuyProduct(int poiID, int pOrderType)
        {
            // The price comes from the item found for poiID; pOrderType is not used here.
            PayOrderItem canBuyPOIByItemID = Singleton<ModuleManager>.Instance.GetModule<StoreModule>().GetCanBuyPOIByItemID(poiID);
            MonoSingleton<SimpleAndroidChannelHelper>.Instance.StartCoroutine(this.ChannelHttpQueryPayOrderID(poiID, canBuyPOIByItemID.price));
        }

        public int OrderType
        {
            get
            {
                return this.m_OrderType;
            }
            set
            {
                this.m_OrderType = value;
            }
        }
    }
}
