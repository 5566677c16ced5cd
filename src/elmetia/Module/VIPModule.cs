/*
 * Caches VIP award lists from the login server, keyed by award type, and sends requests to claim
 * an award. AskVipAwardInfos fills the cache through OnRsq0x000401, which replaces that type's
 * list and raises the info event. AskDoVipScoreAward sends a claim; its reply raises the claim
 * event and then writes the returned used count into the cached entry, raising the info event
 * again. Readers get null until a list for the type has arrived.
 */
using System.Collections.Generic;
using SysaRix;
using SysaRix.Codec;
using SysaRix.EG_Debuger;
using ElmeTia.ClientServices;
using loginServer.exchange.s2c;

namespace ElmeTia.Module
{


    
    public class VIPModule : BusinessModule
    {
        /// <summary>
        /// Members are cast to int both as cache keys and as the awardType request field, so their
        /// numeric values must match the server's.
        /// </summary>
        public enum EAwardType
        {
            BenefitScoreCoin = 1, //返利
            VIPSalary = 2, //VIP俸禄
        }


        /// <summary>
        /// Raised with the award type whose cached list has just been replaced or updated.
        /// </summary>
        public EGMessageEvent<EAwardType>  OnRsqGetVipScoreAwardInfoEvent = new EGMessageEvent<EAwardType>();

        public EGMessageEvent<DoVipScoreAward> OnRsqDoVipScoreAwardEvent = new EGMessageEvent<DoVipScoreAward>();
        

        /// <summary>
        /// Key is the int award type. The stored list is the deserialized message's list itself, so
        /// SetVipScoreAwardInfo changes it in place.
        /// </summary>
        private Dictionary<int, List<loginServer.exchange.s2c.VipAwardInfo>> m_vipAwardInfos = new Dictionary<int, List<loginServer.exchange.s2c.VipAwardInfo>>();


        public override void Init(object arg = null)
        {
            base.Init(arg);
            // Starts the module with no cached awards, so lookups return null until a reply
            // arrives.
            m_vipAwardInfos.Clear();
        }

        /// <summary>
        /// 根据福利的类型获得福利信息
        /// </summary>
        public List<loginServer.exchange.s2c.VipAwardInfo> GetVipAwardInfosByAwardType(EAwardType eAwardType)
        {
            if (m_vipAwardInfos.ContainsKey((int)eAwardType))
            {
                return m_vipAwardInfos[(int)eAwardType];
            }else
            {
                return null;
            }
        }

        public loginServer.exchange.s2c.VipAwardInfo GetVipAwardInfoByAwardTypeWithVIPLv(EAwardType eAwardType, int vipLv)
        {
            var vipInfos = GetVipAwardInfosByAwardType(eAwardType);
            if (vipInfos == null)
            {
                return null;
            }
            
            // Linear search that returns the first entry whose memberOrder equals vipLv, or null
            // if none matches.
            for (int i = 0; i < vipInfos.Count; i++)
            {
                if(vipLv == vipInfos[i].memberOrder)
                {
                    return vipInfos[i];
                }
            }
            return null;
        }

        public void AskVipAwardInfos(EAwardType eAwardType)
        {
            var dodata = new loginServer.exchange.c2s.GetVipScoreAwardInfo()
            {
                awardType = (int)eAwardType
            };
            // Adds the reply listener on each call, before the request is sent, so the reply on
            // 0/4/1 has a handler when it arrives.
            Singleton<LoginOnlineManager>.Instance.AddProtoLisenter(ProtoDefine.PDUtils.GetUint(0, 4, 1), OnRsq0x000401, null, Utils.OnlineUtils.Never9999, false);
            Singleton<LoginOnlineManager>.Instance.Send(ProtoDefine.PDUtils.GetUint(0, 4, 1), PBSerializer.NSerialize(dodata));
        }

        public void AskDoVipScoreAward(EAwardType eAwardType, int vipLv)
        {
            var dodata = new loginServer.exchange.c2s.DoVipScoreAward()
            {
                awardType = (int)eAwardType,
                memberOrder = vipLv
            };
            GlobalUI.UIAPI.ShowDoingWaitMessage("正在请求", "loginServer.exchange.c2s.DoVipScoreAward");
            // The reply on 0/4/2 goes to OnRsq0x000402, and on failure the wait keyed by the same
            // name is handled by the fail action.
            Singleton<LoginOnlineManager>.Instance.SendWaitBack(ProtoDefine.PDUtils.GetUint(0, 4, 2), PBSerializer.NSerialize(dodata),
                ProtoDefine.PDUtils.GetUint(0, 4, 2),OnRsq0x000402,Utils.OnlineUtils.InstanceOnFailAction("loginServer.exchange.c2s.DoVipScoreAward"), Utils.OnlineUtils.NormalTimtOut);
        }

        private void OnRsq0x000401(byte[] bytes)
        {
            var data = PBSerializer.NDeserialize<GetVipScoreAwardInfo>(bytes);
            DebugHelper.Log("OnRsq0x000401, awardType: {0},count: {1}", data.awardType, data.list.Count);
            // A later reply for the same type replaces the whole list instead of merging into it.
            if (m_vipAwardInfos.ContainsKey(data.awardType))
            {
                m_vipAwardInfos[data.awardType] = data.list;
            }else
            {                 
                m_vipAwardInfos.Add(data.awardType, data.list);
            }
            OnRsqGetVipScoreAwardInfoEvent.Invoke((EAwardType)data.awardType);
        }

        private void OnRsq0x000402(byte[] bytes)
        {
            var data = PBSerializer.NDeserialize<DoVipScoreAward>(bytes);
            DebugHelper.Log("OnRsq0x000402, code: {0}=", data.code);
            // A code of 0 counts as success; any other value shows the failure notice.
            if ((int)data.code == 0)
            {
                GlobalUI.UIAPI.ShowNotifyMessage("请求成功");
            }else
            {
                GlobalUI.UIAPI.ShowNotifyMessage("请求失败");
            }
            GlobalUI.UIAPI.CloseDoingWaitMessage("loginServer.exchange.c2s.DoVipScoreAward");

            OnRsqDoVipScoreAwardEvent.Invoke(data);
            // The claim event fires before the cache update, so its subscribers still see the old
            // used count.
            SetVipScoreAwardInfo(data);
        }

        private void SetVipScoreAwardInfo(DoVipScoreAward doVipScoreAward)
        {
            List<loginServer.exchange.s2c.VipAwardInfo> vipAwardInfos = null;
            // If the info list was never fetched, there is nothing to update and no info event is
            // raised.
            if (!m_vipAwardInfos.TryGetValue(doVipScoreAward.awardType, out vipAwardInfos))
            {
                return;
            }
            for (int i = 0; i < vipAwardInfos.Count; i++)
            {
                // Only the first entry whose memberOrder matches is updated, and the info event is
                // raised only when a match is found.
                if (vipAwardInfos[i].memberOrder == doVipScoreAward.memberOrder)
                {
                    vipAwardInfos[i].usedNum = doVipScoreAward.usedTimes;
                    OnRsqGetVipScoreAwardInfoEvent.Invoke((EAwardType)doVipScoreAward.awardType);
                    return;
                }
            }
        }
    }
}
