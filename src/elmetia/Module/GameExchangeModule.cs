/*
 * Caches VIP award tables per award type as the game server sends them, and derives benefit-coin
 * figures for the current user from those tables. AskVipAwardInfos registers a reply listener and
 * sends the request. OnRsq0x010300 then stores the list for the replied type and raises
 * OnRsqGetVipScoreAwardInfoEvent. AskDoVipScoreAward claims an award behind a wait message. Its
 * reply handler shows a notice, closes the wait message, raises OnRsqDoVipScoreAwardEvent and
 * patches usedNum in the cached row. The query methods return null or -1 until an info reply for
 * that type has arrived.
 */
using SysaRix;
using SysaRix.Attributes;
using SysaRix.Codec;
using SysaRix.EG_Debuger;
using gameServer.exchange.c2s;
using gameServer.exchange.s2c;
using ElmeTia.ClientServices;
using ElmeTia.GlobalUI;
using ElmeTia.Utils;
using System;
using System.Collections.Generic;

namespace ElmeTia.Module
{
    [XLuaHotfix]
    public class GameExchangeModule: BusinessModule
    {
        /// <summary>
        /// Each value is cast to int both for the awardType field sent to the server and for the
        /// key into m_vipAwardInfos.
        /// </summary>
        public enum EAwardType
        {
            BenefitScoreCoin = 1,
            VIPSalary = 2
        }

        /// <summary>
        /// Keyed by the awardType echoed in the server reply, not by the value that was requested.
        /// Lists are stored as received, and SetVipScoreAwardInfo changes their rows in place.
        /// </summary>
        private Dictionary<int, List<VipAwardInfo>> m_vipAwardInfos = new Dictionary<int, List<VipAwardInfo>>();


        /// <summary>
        /// Raised after every info reply, and again whenever a claim reply updates a cached row, so
        /// subscribers can refresh from the cache on both paths.
        /// </summary>
        public EGMessageEvent<EAwardType> OnRsqGetVipScoreAwardInfoEvent = new EGMessageEvent<EAwardType>();
		public EGMessageEvent<gameServer.exchange.s2c.DoVipScoreAward> OnRsqDoVipScoreAwardEvent = new EGMessageEvent<gameServer.exchange.s2c.DoVipScoreAward>();

        [XLuaHotfix]
        public List<VipAwardInfo> GetVipAwardInfosByAwardType(EAwardType eAwardType)
        {
            // Null means no info reply for this type has been cached yet, so callers must check
            // for it.
            if (m_vipAwardInfos.ContainsKey((int)eAwardType))
            {
                return m_vipAwardInfos[(int)eAwardType];
            }
            return null;
        }

        [XLuaHotfix]
        public VipAwardInfo GetVipAwardInfoByAwardTypeWithVIPLv(EAwardType eAwardType, int vipLv)
        {
            List<VipAwardInfo> list = GetVipAwardInfosByAwardType(eAwardType);
            if (null == list)
            {
                return null;
            }
            // Linear scan in which the first row whose memberOrder equals the level wins. Returns
            // null when no row matches.
            for (int i = 0; i < list.Count; i++)
            {
                if (vipLv == list[i].memberOrder)
                {
                    return list[i];
                }
            }
            return null;
        }

        [XLuaHotfix]
        public void AskVipAwardInfos(EAwardType eAwardType)
        {
            gameServer.exchange.c2s.GetVipScoreAwardInfo getVipScoreAwardInfo = new gameServer.exchange.c2s.GetVipScoreAwardInfo
            {
                awardType = (int)eAwardType
            };
            // The listener is registered before the send, so the reply can already be routed to
            // OnRsq0x010300 when it arrives.
            Singleton<GameServerOnlineManager>.Instance.AddProtoLisenter(66304u, OnRsq0x010300, null, OnlineUtils.Never9999);
            Singleton<GameServerOnlineManager>.Instance.Send(66304u, PBSerializer.NSerialize(getVipScoreAwardInfo));
        }

        [XLuaHotfix]
        public void AskDoVipScoreAward(EAwardType eAwardType, int vipLv)
        {
            gameServer.exchange.c2s.DoVipScoreAward doVipScoreAward = new gameServer.exchange.c2s.DoVipScoreAward
            {
                awardType = (int)eAwardType,
                memberOrder = vipLv
            };
            // The second argument is the key that OnRsq0x010301 passes to CloseDoingWaitMessage,
            // so both strings must stay identical.
            UIAPI.ShowDoingWaitMessage("正在请求", "gameServer.exchange.c2s.DoVipScoreAward");
            // The reply is expected under the same message id as the request. The failure action
            // is built from the same key as the wait message.
            Singleton<GameServerOnlineManager>.Instance.SendWaitBack(66305u, PBSerializer.NSerialize(doVipScoreAward), 66305u, OnRsq0x010301, OnlineUtils.InstanceOnFailAction("gameServer.exchange.c2s.DoVipScoreAward"), OnlineUtils.NormalTimtOut);
        }

		[XLuaHotfix]
		public int GetBenefitsConditionScoreCoinValue()
		{
			// The level comes from the login user data. A return of -1 means no cached row exists
			// for that level.
			VipAwardInfo vipAwardInfoByAwardTypeWithVIPLv = GetVipAwardInfoByAwardTypeWithVIPLv(EAwardType.BenefitScoreCoin, Singleton<LoginOnlineManager>.Instance.MainUserData.scoreInfo.memberOrder);
			if (vipAwardInfoByAwardTypeWithVIPLv != null)
			{
				return vipAwardInfoByAwardTypeWithVIPLv.userMaxScore;
			}
			return -1;
		}

		[XLuaHotfix]
		public int GetBenefitsScoreCoinWillGet()
        {
            VipAwardInfo vipAwardInfoByAwardTypeWithVIPLv = GetVipAwardInfoByAwardTypeWithVIPLv(EAwardType.BenefitScoreCoin, Singleton<LoginOnlineManager>.Instance.MainUserData.scoreInfo.memberOrder);
            if (vipAwardInfoByAwardTypeWithVIPLv != null)
            {
                // A return of -1 covers three cases: all claims are used, the user already holds
                // at least maxAwardScore, or there is no row. Example: maxAwardScore 5000, score
                // 1200 and insure 800 give 5000 - 2000 = 3000. A total of exactly 5000 passes the
                // >= test and returns 0, not -1.
                if (vipAwardInfoByAwardTypeWithVIPLv.usedNum >= vipAwardInfoByAwardTypeWithVIPLv.maxNum)
                {
                    return -1;
                }
                if (vipAwardInfoByAwardTypeWithVIPLv.maxAwardScore >= Singleton<RoomContextManager>.Instance.MainUserInfo.score + Singleton<RoomContextManager>.Instance.MainUserInfo.insure)
                {
                    return (int)(vipAwardInfoByAwardTypeWithVIPLv.maxAwardScore - (Singleton<RoomContextManager>.Instance.MainUserInfo.score + Singleton<RoomContextManager>.Instance.MainUserInfo.insure));
                }
                else
                {
                    return -1;
                }
            }
            return -1;
        }

        private void OnRsq0x010300(byte[] bytes)
        {
            gameServer.exchange.s2c.GetVipScoreAwardInfo getVipScoreAwardInfo = PBSerializer.NDeserialize<gameServer.exchange.s2c.GetVipScoreAwardInfo>(bytes);
            DebugHelper.Log("OnRsq0x010300, awardType: {0},count: {1}", getVipScoreAwardInfo.awardType, getVipScoreAwardInfo.list.Count);
            // A repeated reply for the same type replaces the earlier list instead of merging with
            // it.
            if (m_vipAwardInfos.ContainsKey(getVipScoreAwardInfo.awardType))
            {
                m_vipAwardInfos[getVipScoreAwardInfo.awardType] = getVipScoreAwardInfo.list;
            }
            else
            {
                m_vipAwardInfos.Add(getVipScoreAwardInfo.awardType, getVipScoreAwardInfo.list);
            }
            OnRsqGetVipScoreAwardInfoEvent.Invoke((EAwardType)getVipScoreAwardInfo.awardType);
        }

        private void OnRsq0x010301(byte[] bytes)
		{
			gameServer.exchange.s2c.DoVipScoreAward doVipScoreAward = PBSerializer.NDeserialize<gameServer.exchange.s2c.DoVipScoreAward>(bytes);
			DebugHelper.Log("OnRsq0x010301, code: {0}=", doVipScoreAward.code);
            // Code 0 counts as success, and every other code gets the same failure notice. The
            // wait message is closed on both branches.
            if (doVipScoreAward.code == 0)
			{
				UIAPI.ShowNotifyMessage("请求成功");
			}
			else
			{
				UIAPI.ShowNotifyMessage("请求失败");
			}
			UIAPI.CloseDoingWaitMessage("gameServer.exchange.c2s.DoVipScoreAward");
            // The event fires before the cache patch below, so its handlers still read the old
            // usedNum from the cache.
            OnRsqDoVipScoreAwardEvent.Invoke(doVipScoreAward);
            SetVipScoreAwardInfo(doVipScoreAward);
		}

        [XLuaHotfix]
        private void SetVipScoreAwardInfo(gameServer.exchange.s2c.DoVipScoreAward doVipScoreAward)
        {
            List<VipAwardInfo> value;
            // Replies for a type that has no cached list are dropped. A memberOrder with no
            // matching row is also dropped, and in that case no event is raised.
            if (!m_vipAwardInfos.TryGetValue(doVipScoreAward.awardType, out value))
            {
                return;
            }
            for (int i = 0; i < value.Count; i++)
            {
                if (value[i].memberOrder == doVipScoreAward.memberOrder)
                {
                    value[i].usedNum = doVipScoreAward.usedTimes;
                    OnRsqGetVipScoreAwardInfoEvent.Invoke((EAwardType)doVipScoreAward.awardType);
                    return;
                }
            }
        }
    }
}
