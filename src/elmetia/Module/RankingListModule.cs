/*
 * Requests the wealth ranking from the login server and keeps the last list received.
 * AskWealthRanking registers OnRsq0x000700 for message 1792u and sends an empty request. The
 * handler replaces the stored list with the reply's list and raises OnRsqWealthRankingEvent, so
 * readers of RankItems should wait for that event.
 */
using SysaRix;
using SysaRix.Codec;
using SysaRix.EG_Debuger;
using ElmeTia.ConfigData;
using ElmeTia.ClientServices;
using ElmeTia.Utils;
using System.Collections.Generic;
using UnityEngine;
using XLua;
using loginServer.ranking.c2s;
using loginServer.ranking.s2c;

namespace ElmeTia.Module
{
    public class RankingListModule : BusinessModule
    {
        private List<Item> m_rankItems = new List<Item>();

        public EGMessageEvent OnRsqWealthRankingEvent = new EGMessageEvent();

        public List<Item> RankItems
        {
            get {
                // Returns the stored list itself, not a copy. It is empty until the first reply
                // arrives.
                return m_rankItems;
            }
            
        }

        //请求排名
        public void AskWealthRanking()
        {
            var wealthRanking = new loginServer.ranking.c2s.WealthRanking();  
            Singleton<LoginOnlineManager>.Instance.AddProtoLisenter(1792u, OnRsq0x000700, null, OnlineUtils.Never9999, false);
            Singleton<LoginOnlineManager>.Instance.Send(1792u, PBSerializer.NSerialize(wealthRanking));
        }

        private void OnRsq0x000700(byte[] bytes)
        {
            var WealthRankingPackage = PBSerializer.NDeserialize<loginServer.ranking.s2c.WealthRanking>(bytes);
            DebugHelper.Log("OnRsq0x000700, count: {0}", WealthRankingPackage.list.Count);
            // Replaces the list rather than merging into it, so every reply supersedes the
            // previous one.
            m_rankItems = WealthRankingPackage.list;
            OnRsqWealthRankingEvent.Invoke();
        }
    }

}
