/*
 * Drives the in-game store over the login server link: fetching the item list, getting an order
 * id, paying, verifying the receipt and showing the reward. Item lists from message 0x000500 fill
 * m_payOrderItems, which every buy path reads by item id, so a list must have arrived first. A buy
 * goes through the fake-buy HTTP path, the spend-way window of StoreSetting, or StoreSetting's own
 * request. A 0x000501 order answer fills the shared m_payInfo before the platform purchase. A
 * receipt is saved through ClientPayRecordModule and sent for checking with 0x000502, and the
 * 0x000503 push then shows the rewards and refreshes the list.
 */
using SysaRix;
using SysaRix.Codec;
using SysaRix.EG_Debuger;
using SysaRix.EG_Unity.UI;
using ElmeTia.ClientServices;
using ElmeTia.ConfigData;
using ElmeTia.GlobalUI;
using ElmeTia.PlatformHelp;
using ElmeTia.Store;
using ElmeTia.UI;
using ElmeTia.Utils;
using loginServer.pay.s2c;
using System;
using System.Collections.Generic;
using UnityEngine;


namespace ElmeTia.Module
{
    public class StoreModule : BusinessModule
    {
        /// <summary>
        /// Raised with the new list after a refresh from AskToRefreshQueryPayOrderItem.
        /// </summary>
        public EGMessageEvent<List<PayOrderItem>> OnQueryPayOrderItemEvent = new EGMessageEvent<List<PayOrderItem>>();
        /// <summary>
        /// Raised for every 0x000502 answer, success or failure. ClientPayRecordModule uses it to
        /// drop checked receipts.
        /// </summary>
        public EGMessageEvent<CheckPayOrderItem> OnRsqCheckPayOrderItemEvent = new EGMessageEvent<CheckPayOrderItem>();
        
        /// <summary>
        /// Keyed by PayOrderItem.id, and replaced in full by InitPayOrderItems on each list answer.
        /// </summary>
        Dictionary<int, PayOrderItem> m_payOrderItems = new Dictionary<int, PayOrderItem>();
        public UIWndStore.EUIStateType StoreState;
        /// <summary>
        /// A single shared record of the purchase in progress. OnRsq0x000501 or FakeBuyProduct
        /// fills it, and OnBuyProductSuccess adds the receipt.
        /// </summary>
        PayInfo m_payInfo = new PayInfo();
        /// <summary>
        /// The default flow object. SetStoreSetting can replace it or set it to null, and a null
        /// value sends AskToBuyProduct to the fake-buy path.
        /// </summary>
        StoreSetting m_StoreSetting = new StoreSetting();

        [System.Serializable]
        public class PayInfo
        {
            public int PayItemID;
            public string payOrderID;
            public string receiptData;
        }

        public override void Init(object arg = null)
        {
            base.Init(arg);
            if(null != m_StoreSetting)
            {
                m_StoreSetting.Init();
            }
        }

        /// <summary>
        /// Listens for the purchase result push once the login link exists (LoginModule.AskLogin).
        /// </summary>
        public void AddLisenters()
        {
            Singleton<LoginOnlineManager>.Instance.AddProtoLisenter(0x000503, OnRsq0x000503, null, OnlineUtils.Never9999);    // 购买结果推送
        }

        public override void Release()
        {
            base.Release();
            if (null != m_StoreSetting)
            {
                m_StoreSetting.Close();
            }
            // Removes the push handler that AddLisenters or AskToBuyProduct registered.
            Singleton<LoginOnlineManager>.Instance.RemoveProtoLisenter(0x000503);
        }

        /// <summary>
        /// 替换默认的商店流程
        /// </summary>
        /// <param name="storeSetting"></param>
        public void SetStoreSetting(StoreSetting storeSetting)
        {
            m_StoreSetting = storeSetting;
        }

        /// <summary>
        /// 通过id获取订单信息，如果有限购功能则有可能得不到
        /// </summary>
        /// <param name="poiID"></param>
        /// <returns></returns>
        public PayOrderItem GetCanBuyPOIByItemID(int poiID)
        {
            // Only items from the last list answer can be found. For example, limitTimes -1 always
            // returns the item, while limitTimes 5 with availableTimes 0 returns null.
            PayOrderItem payOrderItem = GetPOIByItemID(poiID);
            if(null != payOrderItem)
            {
                // 无限购
                if (-1 == payOrderItem.limitTimes)
                {
                    return payOrderItem;
                }
                else
                {
                    // 有限购次数
                    if (payOrderItem.availableTimes > 0)
                    {
                        return payOrderItem;
                    }
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// 请求打开界面
        /// </summary>
        public void AskOpenUI(UIWndStore.EUIStateType storeState)
        {
            // Stored so ShowStoreUI can pass it to the window once the list arrives.
            StoreState = storeState;
            UIAPI.ShowDoingWaitMessage("正在请求", "loginServer.pay.c2s.QueryPayOrderItem");
            loginServer.pay.c2s.QueryPayOrderItem queryPayOrderItem = new loginServer.pay.c2s.QueryPayOrderItem();
            // The answer goes to OnRsqToOpenStoreUI, which fills the item map before opening the
            // window.
            Singleton<LoginOnlineManager>.Instance.SendWaitBack(0x000500, PBSerializer.NSerialize(queryPayOrderItem), 0x000500, OnRsqToOpenStoreUI, OnlineUtils.InstanceOnFailAction("loginServer.pay.c2s.QueryPayOrderItem"), OnlineUtils.NormalTimtOut);    // 商品列表
        }

        /// <summary>
        /// 请求购买物品
        /// </summary>
        /// <param name="poiID"></param>
        public void AskToBuyProduct(int poiID)
        {
            // Registered before the path splits, so the result push reaches OnRsq0x000503 on every
            // buy path.
            Singleton<LoginOnlineManager>.Instance.AddProtoLisenter(0x000503, OnRsq0x000503, null, OnlineUtils.Never9999);    // 购买结果推送
            // Fake buy takes priority over any StoreSetting.
            if (StoreFakeBuyUtils.Instance.IsCanFakeBuy)
            {
                FakeBuyProduct(poiID);
                return;
            }
            if (null != m_StoreSetting && m_StoreSetting.IsNeedUISpendWay)
            {
                // Opens the spend-way window with the item id instead of starting the purchase
                // here.
                Singleton<UIManager>.Instance.OpenWindow(StoreSetting.UIWndSpendWay, poiID);
            }
            else if (null != m_StoreSetting)
            {
                // Without the spend-way UI, the order type passed is 0.
                m_StoreSetting.RealAskToBuyProduct(poiID, 0);
            }
            else
            {
                FakeBuyProduct(poiID);
            }

        }

        public void RealAskToBuyProductWithType(int poiID, int pOrderType)
        {
            // Does nothing unless the spend-way UI mode is on.
            if(null != m_StoreSetting && m_StoreSetting.IsNeedUISpendWay)
            {
                m_StoreSetting.RealAskToBuyProduct(poiID, pOrderType);
            }
        }

        /// <summary>
        /// 再请求订单后，是普通支付还是微信支付
        /// </summary>
        /// <param name="poiID"></param>
        /// <param name="pOrderType"></param>
        public void BasicRealAskToBuyProduct(int poiID, int pOrderType, int pDeviceType)
        {
            DebugHelper.Log("<Store Buy>,Ask to Buy POI: {0}, type {1}", poiID, pOrderType);
            PayOrderItem payOrderItem = null;
            // Item ids that were not in the last list answer are ignored without a message.
            if (!m_payOrderItems.TryGetValue(poiID, out payOrderItem))
            {
                return;
            }
            UIAPI.ShowDoingWaitMessage("正在请求", "loginServer.pay.c2s.QueryPayOrderID");
            loginServer.pay.c2s.QueryPayOrderID queryPayOrderID = new loginServer.pay.c2s.QueryPayOrderID()
            {
                payItemID = poiID,
                appVersion = GlobalConfig.GetMixAppVersion(),
                orderType = pOrderType,
                appID = PlatformServerModule.DefaultAppID,
                deviceType = pDeviceType
            };

            // The answer is handled by OnRsq0x000501, which records the order id.
            Singleton<LoginOnlineManager>.Instance.SendWaitBack(0x000501, PBSerializer.NSerialize(queryPayOrderID), 0x000501, OnRsq0x000501, OnlineUtils.InstanceOnFailAction("loginServer.pay.c2s.QueryPayOrderID"), OnlineUtils.NormalTimtOut);
        }

        /// <summary>
        /// 购买物品基础方法
        /// </summary>
        /// <param name="poiID"></param>
        public void FakeBuyProduct(int poiID)
        {
            DebugHelper.Log("<Fake Buy>,Ask to Buy POI: {0}", poiID);
            PayOrderItem payOrderItem = null;
            // Unknown item ids return without any message.
            if (!m_payOrderItems.TryGetValue(poiID, out payOrderItem))
            {
                return;
            }
            // Only PayItemID is written here, and that is all OnFakeBuyProductSuccess sends.
            m_payInfo.PayItemID = payOrderItem.id;
            OnFakeBuyProductSuccess();
        }


        /// <summary>
        /// Saves the receipt locally before checking it, so a check that never answers can be
        /// retried through ClientPayRecordModule.CheckUserPayRecord.
        /// </summary>
        public void OnBuyProductSuccess(string receiptData)
        {
            if(null == m_payInfo)
            {
                OnBuyProductFailed("");
                return;
            }
            UIAPI.CloseDoingWaitMessage("IOS.IAP.BuyProduct");
            m_payInfo.receiptData = receiptData;
            // AddCPR stores a copy for the logged-in user and expects ClientPayRecordModule to
            // have loaded its data.
            Singleton<ModuleManager>.Instance.GetModule<ClientPayRecordModule>().AddCPR(m_payInfo);
            CheckPayOrderItem(m_payInfo.payOrderID, m_payInfo.receiptData);
        }

        public void OnFakeBuyProductSuccess()
        {
            UIAPI.CloseDoingWaitMessage("IOS.IAP.BuyProduct");
            if (null == m_payInfo)
            {
                UIAPI.ShowNotifyMessage("无效的支付信息");
                OnBuyProductFailed("");
                return;
            }
            // Sends the user id and item id over HTTP instead of making a platform purchase.
            StoreFakeBuyUtils.Instance.StartFakeBuyHttp( 
                Singleton<LoginOnlineManager>.Instance.MainUserData.loginSuccess.userID, 
                m_payInfo.PayItemID);
        }

        public void OnBuyProductFailed(string s)
        {
            UIAPI.CloseDoingWaitMessage("IOS.IAP.BuyProduct");
            UIAPI.ShowNotifyMessage("产品购买失败");
        }

        /// <summary>
        /// 请求执更新支付订单
        /// </summary>
        public void AskToRefreshQueryPayOrderItem()
        {
            UIAPI.ShowDoingWaitMessage("正在请求", "loginServer.pay.c2s.QueryPayOrderItem");
            loginServer.pay.c2s.QueryPayOrderItem queryPayOrderItem = new loginServer.pay.c2s.QueryPayOrderItem();
            // The answer goes to OnRsq0x000500, which refreshes the map and raises
            // OnQueryPayOrderItemEvent without opening the window.
            Singleton<LoginOnlineManager>.Instance.SendWaitBack(0x000500, PBSerializer.NSerialize(queryPayOrderItem), 0x000500, OnRsq0x000500, OnlineUtils.InstanceOnFailAction("loginServer.pay.c2s.QueryPayOrderItem"), OnlineUtils.NormalTimtOut);    // 商品列表
        }

        /// <summary>
        /// 验证订单item 成功
        /// </summary>
        /// <param name="payOrderIDStr"></param>
        /// <param name="receiptDataStr"></param>
        public void CheckPayOrderItem(string payOrderIDStr, string receiptDataStr)
        {
            UIAPI.ShowDoingWaitMessage("正在请求", "loginServer.pay.c2s.CheckPayOrderItem");
            loginServer.pay.c2s.CheckPayOrderItem checkPayOrderItem = new loginServer.pay.c2s.CheckPayOrderItem()
            {
                payOrderID = payOrderIDStr,
                receiptData = receiptDataStr
            };
            DebugHelper.Log("checkPayOrderItem, payOrderID {0}", checkPayOrderItem.payOrderID);
            // The answer is handled by OnRsq0x000502.
            Singleton<LoginOnlineManager>.Instance.SendWaitBack(0x000502, PBSerializer.NSerialize(checkPayOrderItem), 0x000502, OnRsq0x000502, OnlineUtils.InstanceOnFailAction("loginServer.pay.c2s.CheckPayOrderItem"), OnlineUtils.NormalTimtOut);
        }

        void ShowStoreUI()
        {
            Singleton<UIManager>.Instance.OpenWindow("UI/Store/UIWndStore", StoreState);
        }

        /// <summary>
        /// Returns null for ids that are not in the map.
        /// </summary>
        PayOrderItem GetPOIByItemID(int poiID)
        {
            PayOrderItem poi = null;
            m_payOrderItems.TryGetValue(poiID, out poi);
            return poi;
        }

        /// <summary>
        /// 请求 IOS 服 发起Buy请求 Gameobect创建在 IOSIAPHelper脚本上
        /// </summary>
        /// <param name="poiID"></param>
        void TryIOSBuy(int poiID)
        {
            PayOrderItem poi = null;
            if (!m_payOrderItems.TryGetValue(poiID, out poi))
            {
                return;
            }
            UIAPI.ShowDoingWaitMessage("正在请求", "IOS.IAP.BuyProduct");
            // Buys with the item's platform product id, not the store item id.
            IOSIAPHelper.BuyIOSProduct(poi.productID);
        }

        /// <summary>
        /// 购买成功
        /// </summary>
        /// <param name="payItemID"></param>
        /// <param name="paymentNotify"></param>
        void BuyProductSuccess(int payItemID, PaymentNotify paymentNotify)
        {
            DebugHelper.Log("购买成功： {0}", payItemID);
            PayOrderItem poi = GetPOIByItemID(payItemID);
            // With a push, the coin amount shown is the server's score. Without one, it is
            // computed from the item: for example, gold 100 and goldExtra 20 show 120.
            if (null != poi)
            {
                if (null != paymentNotify)
                {
                    UIAPI.ShowGetItems(new UIwidgetGetItems.ItemsInfo()
                    {
                        ScoreCoin = paymentNotify.score,
                        VIPLv = poi.memberOrder,
                        VIPDays = poi.memberOrderDays,
                        GiftCoin = 0,
                    });
                }
                else
                {
                    UIAPI.ShowGetItems(new UIwidgetGetItems.ItemsInfo()
                    {
                        ScoreCoin = poi.gold + poi.goldExtra,
                        VIPLv = poi.memberOrder,
                        VIPDays = poi.memberOrderDays,
                        GiftCoin = 0,
                    });
                }

            }
            else
            {
                DebugHelper.Log("payOrderItem can't find： {0}", payItemID);
            }
            // Re-requests the list after every success push, even when the item id was not found.
            AskToRefreshQueryPayOrderItem();
        }

        void OnRsqToOpenStoreUI(byte[] bytes)
        {
            UIAPI.CloseDoingWaitMessage("loginServer.pay.c2s.QueryPayOrderItem");
            QueryPayOrderItem queryPayOrderItem = PBSerializer.NDeserialize<QueryPayOrderItem>(bytes);
            DebugHelper.Log("OnRsq0x000500, count : {0}", queryPayOrderItem.list.Count);
            InitPayOrderItems(queryPayOrderItem.list);
            ShowStoreUI();
        }

        void OnRsq0x000500(byte[] bytes)
        {
            UIAPI.CloseDoingWaitMessage("loginServer.pay.c2s.QueryPayOrderItem");
            QueryPayOrderItem queryPayOrderItem = PBSerializer.NDeserialize<QueryPayOrderItem>(bytes);
            DebugHelper.Log("OnRsq0x000500, count : {0}", queryPayOrderItem.list.Count);
            InitPayOrderItems(queryPayOrderItem.list);
            OnQueryPayOrderItemEvent.Invoke(queryPayOrderItem.list);
        }

        void InitPayOrderItems(List<PayOrderItem> payOrderItems)
        {
            // Clears first so items missing from the new list are dropped. Dictionary.Add throws
            // ArgumentException if the list holds the same id twice.
            m_payOrderItems.Clear();
            foreach (var item in payOrderItems)
            {
                m_payOrderItems.Add(item.id, item);
            }
        }

        void OnRsq0x000501(byte[] bytes)
        {
            UIAPI.CloseDoingWaitMessage("loginServer.pay.c2s.QueryPayOrderID");
            QueryPayOrderID queryPayOrderID = PBSerializer.NDeserialize<QueryPayOrderID>(bytes);
            DebugHelper.Log("OnRsq0x000501, retcode : {0}", queryPayOrderID.code);
            // On success, the order id and item id go into m_payInfo before payment starts, so the
            // receipt saved later belongs to this order.
            if (QueryPayOrderID.RetCode.RC_OK == queryPayOrderID.code)
            {
                m_payInfo.PayItemID = queryPayOrderID.payItemID;
                m_payInfo.payOrderID = queryPayOrderID.payOrderID;
                if (null != m_StoreSetting && m_StoreSetting.IsNeedUISpendWay)
                {
                    m_StoreSetting.OnRsqQueryPayOrderID(queryPayOrderID);
                }
                else
                {
                    // Without the spend-way UI, the platform IAP purchase starts directly.
                    TryIOSBuy(queryPayOrderID.payItemID);
                }
            }
            else
            {
                // A failure shows the server's message appended to the notice.
                UIAPI.ShowNotifyMessage("请求失败," + queryPayOrderID.msg);
            }
        }

        void OnRsq0x000502(byte[] bytes)
        {
            CheckPayOrderItem checkPayOrderItem = PBSerializer.NDeserialize<CheckPayOrderItem>(bytes);
            DebugHelper.Log("OnRsq0x000502, code : {0}", checkPayOrderItem.code);
            // The wait message is closed here only on failure. On success it stays open until the
            // 0x000503 push closes it.
            if (loginServer.pay.s2c.CheckPayOrderItem.RetCode.RC_OK != checkPayOrderItem.code)
            {
                UIAPI.CloseDoingWaitMessage("loginServer.pay.c2s.CheckPayOrderItem");
                UIAPI.ShowNotifyMessage("请求失败");
            }
            // Raised whatever the code, so listeners must check it themselves.
            OnRsqCheckPayOrderItemEvent.Invoke(checkPayOrderItem);
        }

        void OnRsq0x000503(byte[] bytes)
        {
            PaymentNotify paymentNotify = PBSerializer.NDeserialize<PaymentNotify>(bytes);
            DebugHelper.Log("OnRsq0x000503, orderID : {0}", paymentNotify.payOrderID);
            UIAPI.CloseDoingWaitMessage("loginServer.pay.c2s.CheckPayOrderItem");
            // Uses the item id carried by the push, not m_payInfo.
            BuyProductSuccess(paymentNotify.payItemID, paymentNotify);
        }
    }
}
