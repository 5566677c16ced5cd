/*
 * Routes purchases and pay-order responses to a spend handler keyed by order type. An order type
 * with no registered handler is dropped without error. Init empties the handler table and clears
 * the UI flag. The dictionary and the setter are protected, so subclasses can register handlers or
 * need UI. Close passes Close on to every registered handler.
 */
using SysaRix;
using loginServer.pay.s2c;
using System.Collections.Generic;

//storeModule
namespace ElmeTia.Store {
    public class StoreSetting {

        public static string UIWndSpendWay = "UI/Store/UIWndSpendWay";

        // 实际需要UI确认选择过程
        bool m_isNeedUISpendWay = false;
        public bool IsNeedUISpendWay {
            get {
                return m_isNeedUISpendWay;
            }
            protected set {
                m_isNeedUISpendWay = value;
            }
        }
        protected Dictionary<int, IStoreSpendHandler> m_StoreSpendHandlerDicts = new Dictionary<int, IStoreSpendHandler>();
        public virtual void Init() {
            m_StoreSpendHandlerDicts.Clear();
            IsNeedUISpendWay = false;
        }
        public virtual void Close() {
            if (null == m_StoreSpendHandlerDicts)
                return;
            foreach (var item in m_StoreSpendHandlerDicts)
                item.Value.Close();
        }
        public virtual void RealAskToBuyProduct(int poiID, int pOrderType) {
            IStoreSpendHandler spd = null;
            // If the key is missing, spd stays null and the request is not sent on.
            m_StoreSpendHandlerDicts.TryGetValue(pOrderType, out spd);
            if (null != spd)
                spd.RealAskToBuyProduct(poiID, pOrderType);
        }
        public virtual void OnRsqQueryPayOrderID(QueryPayOrderID queryPayOrderID) {
            IStoreSpendHandler spd = null;
            // Uses the response's own order type, so the response reaches the handler registered
            // for that order type.
            m_StoreSpendHandlerDicts.TryGetValue(queryPayOrderID.orderType, out spd);
            if (null != spd)
                spd.OnRsqQueryPayOrderID(queryPayOrderID);
        }
    }
}
