using loginServer.pay.s2c;

namespace ElmeTia.Store
{
    /// <summary>One way of paying (a channel's store): asks for the order and hands the buy on.</summary>
    public interface IStoreSpendHandler
    {
        void Close();
        void OnRsqQueryPayOrderID(QueryPayOrderID queryPayOrderID);
        void RealAskToBuyProduct(int poiID, int orderType);
    }
}
