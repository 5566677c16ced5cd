/*
 * Network handler that passes each received pack-list sync message's payload, cast with "as" to
 * SyncPackListInfoS2C, to the safe-box module.
 */
using SysaRix;
using SysaRix.Net;
using ElmeTia.Module;
using loginServer.item.s2c;

namespace ElmeTia
{
    public class NetHander_SyncPackListInfo : EG_MsgHander<HitMsg_SyncPackListInfo>
    {
        public override void OnProcess(HitMsg_SyncPackListInfo msg)
        {
            Singleton<ModuleManager>.Instance.GetModule<SafeBoxModule>().RevSyncPackListInfo(msg.mSyncData as SyncPackListInfoS2C);
        }
    }
}
