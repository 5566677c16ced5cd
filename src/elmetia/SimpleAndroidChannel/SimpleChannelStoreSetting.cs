/*
 * Store setting for the simple Android channel. Init clears the per-type handler dictionary and
 * creates one SimpleChannelStoreSpendHandler. Purchase requests and pay order replies are
 * forwarded to that handler, and Close shuts it and any dictionary handlers down.
 */
namespace ElmeTia.SimpleAndroidChannel
{
    using ElmeTia.Store;
    using loginServer.pay.s2c;
    using System.Collections.Generic;

    public class SimpleChannelStoreSetting : StoreSetting
    {
        private IStoreSpendHandler m_ChannelSSHandler;

        public override void Close()
        {
            // Assumes Init has run; before Init the handler is null and this call throws.
            this.m_ChannelSSHandler.Close();
            if (this.m_StoreSpendHandlerDicts != null)
            {
                foreach (KeyValuePair<int, IStoreSpendHandler> pair in this.m_StoreSpendHandlerDicts)
                {
                    pair.Value.Close();
                }
            }
        }

        public override void Init()
        {
            // Emptying the dictionary leaves the single channel handler as the only purchase path.
            this.m_StoreSpendHandlerDicts.Clear();
            this.m_ChannelSSHandler = new SimpleChannelStoreSpendHandler();
        }

        public override void OnRsqQueryPayOrderID(QueryPayOrderID queryPayOrderID)
        {
            // Guards calls made before Init.
            if (this.m_ChannelSSHandler != null)
            {
                this.m_ChannelSSHandler.OnRsqQueryPayOrderID(queryPayOrderID);
            }
        }

        public override void RealAskToBuyProduct(int poiID, int pOrderType)
        {
            if (this.m_ChannelSSHandler != null)
            {
                this.m_ChannelSSHandler.RealAskToBuyProduct(poiID, pOrderType);
            }
        }
    }
}
