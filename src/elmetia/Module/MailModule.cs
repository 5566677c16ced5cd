/*
 * Keeps a client-side cache of the mail sent by the login server, split into three lists by
 * mailType: 0 goes to commonList, 1 to serverAwardList and 2 to ownerList. AddLisenters registers
 * two handlers: the full-list message replaces the whole cache and marks it loaded, and the push
 * message appends new mails by type. ReceiveMailRewards sends a claim request whose reply handler
 * shows the granted items and removes the mail from both the mail box window and the cache. The
 * count methods report 0 until a full list has arrived, and every change to the cache is followed
 * by a red point refresh.
 */
namespace ElmeTia.Module
{
    using SysaRix;
    using SysaRix.Codec;
    using SysaRix.EG_Debuger;
    using SysaRix.EG_Unity;
    using SysaRix.EG_Unity.UI;
    using ElmeTia;
    using ElmeTia.ClientServices;
    using ElmeTia.GlobalUI;
    using ElmeTia.UI;
    using ElmeTia.Utils;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using UnityEngine;
    using XLua;

    public class MailModule : BusinessModule
    {
        /// <summary>
        /// Starts as an empty list so lookups and removals work before any server reply;
        /// OnRsq0x000300 replaces it wholesale and the push and delete methods change it in place.
        /// </summary>
        private loginServer.mail.s2c.ServerMailList m_serverMailList = new loginServer.mail.s2c.ServerMailList();
        /// <summary>
        /// Set only in OnRsq0x000300 and cleared in AddLisenters, so the counts read 0 between
        /// registering and the next full list.
        /// </summary>
        private bool m_isGetMails = false;

        public void AddLisenters()
        {
            // The cache itself is not cleared here; only the counts are hidden until the full list
            // arrives again.
            this.m_isGetMails = false;
            // Message 0x300 carries the full mail list and 0x301 carries newly pushed mails.
            Singleton<LoginOnlineManager>.Instance.AddProtoLisenter(0x300, new Action<byte[]>(this.OnRsq0x000300), null, OnlineUtils.Never9999, true);
            Singleton<LoginOnlineManager>.Instance.AddProtoLisenter(0x301, new Action<byte[]>(this.OnRsq0x000301), null, OnlineUtils.Never9999, false);
        }

        /// <summary>
        /// Returns the common mail at index and moves index on, wrapping to 0 past the end. With 3
        /// mails and index 2, it returns mail 2 and sets index to 0. A negative or too-large index,
        /// including any index on an empty list, returns null and leaves index unchanged.
        /// </summary>
        public loginServer.mail.s2c.MailInfo GetInformByIndex(ref int index)
        {
            loginServer.mail.s2c.MailInfo info = null;
            if ((0 <= index) && (this.m_serverMailList.commonList.Count > index))
            {
                info = this.m_serverMailList.commonList[index];
                index = (index + 1) % this.m_serverMailList.commonList.Count;
            }
            return info;
        }

        /// <summary>
        /// Searches only the list that matches mailType and returns the first mail with that ID. An
        /// unknown type or ID gives null.
        /// </summary>
        public loginServer.mail.s2c.MailInfo GetMailInfoByID(int mailID, int mailType)
        {
            int commonCount;
            int commonIndex;
            int awardCount;
            int awardIndex;
            int ownerCount;
            int ownerIndex;
            if (mailType == 0)
            {
                commonCount = this.m_serverMailList.commonList.Count;
                commonIndex = 0;
                while (commonIndex < commonCount)
                {
                    if (mailID == this.m_serverMailList.commonList[commonIndex].mailID)
                    {
                        return this.m_serverMailList.commonList[commonIndex];
                    }
                    commonIndex++;
                }
            }
            if (1 == mailType)
            {
                awardCount = this.m_serverMailList.serverAwardList.Count;
                awardIndex = 0;
                while (awardIndex < awardCount)
                {
                    if (mailID == this.m_serverMailList.serverAwardList[awardIndex].mailID)
                    {
                        return this.m_serverMailList.serverAwardList[awardIndex];
                    }
                    awardIndex++;
                }
            }
            if (2 == mailType)
            {
                ownerCount = this.m_serverMailList.ownerList.Count;
                ownerIndex = 0;
                while (ownerIndex < ownerCount)
                {
                    if (mailID == this.m_serverMailList.ownerList[ownerIndex].mailID)
                    {
                        return this.m_serverMailList.ownerList[ownerIndex];
                    }
                    ownerIndex++;
                }
            }
            return null;
        }

        /// <summary>
        /// Counts only the common list, and only once the full list has been received.
        /// </summary>
        public int GetInformsCount()
        {
            if (this.IsGetMails)
            {
                int count = this.m_serverMailList.commonList.Count;
                return count;
            }
            return 0;
        }

        /// <summary>
        /// Counts award and owner mails together, leaving out common mails.
        /// </summary>
        public int GetMailsCount()
        {
            if (this.IsGetMails)
            {
                int count = this.m_serverMailList.serverAwardList.Count + this.m_serverMailList.ownerList.Count;
                return count;
            }
            return 0;
        }

        private void OnRsq0x000300(byte[] bytes)
        {
            loginServer.mail.s2c.ServerMailList list = PBSerializer.NDeserialize<loginServer.mail.s2c.ServerMailList>(bytes);
            DebugHelper.Log("OnRsq0x000300, commonList: {0}, serverAwardList: {1}, ownerList: {2}", new object[] { list.commonList.Count, list.serverAwardList.Count, list.ownerList.Count });
            // The new list replaces the old one instead of being merged into it, so mails pushed
            // earlier are kept only if the server lists them again.
            this.m_serverMailList = list;
            this.m_isGetMails = true;
            GlobalUI.UIAPI.RefreshRedPoint();
        }

        private void OnRsq0x000301(byte[] bytes)
        {
            loginServer.mail.s2c.PushMail mail = PBSerializer.NDeserialize<loginServer.mail.s2c.PushMail>(bytes);
            DebugHelper.Log("OnRsq0x000301, count: {0}", new object[] { mail.list.Count });
            // Appends to whatever list is cached, even before any full list has arrived.
            this.PushMailList(mail.list);
            GlobalUI.UIAPI.RefreshRedPoint();
        }

        /// <summary>
        /// Handles the reply to ReceiveMailRewards. It first closes the wait message, which was
        /// opened under the same key string.
        /// </summary>
        private void OnRsq0x000302(byte[] bytes)
        {
            GlobalUI.UIAPI.CloseDoingWaitMessage("loginServer.mail.c2s.DoMailAward");
            loginServer.mail.s2c.DoMailAward award = PBSerializer.NDeserialize<loginServer.mail.s2c.DoMailAward>(bytes);
            DebugHelper.Log("OnRsq0x000302, RetCode: {0}", new object[] { award.code });
            if (loginServer.mail.s2c.DoMailAward.RetCode.RC_OK == award.code)
            {
                Singleton<UIManager>.Instance.CloseWindow("UI/Mail/UIWndMailContent");
                // The mail is looked up before it is deleted, because its gold, VIP and present
                // values fill the items popup. If the deletion ran first, the popup would not be
                // shown.
                loginServer.mail.s2c.MailInfo mailInfoByID = this.GetMailInfoByID(award.mailID, award.mailType);
                if (mailInfoByID != null)
                {
                    UIwidgetGetItems.ItemsInfo getItemsInfo = new UIwidgetGetItems.ItemsInfo {
                        ScoreCoin = mailInfoByID.gold,
                        VIPLv = mailInfoByID.vip,
                        VIPDays = mailInfoByID.vipDays,
                        GiftCoin = mailInfoByID.present
                    };
                    GlobalUI.UIAPI.ShowGetItems(getItemsInfo);
                }
                (((object) Singleton<UIManager>.Instance.GetUI("UI/Mail/UIWndMailBox")) as UIWndMailBox).DelMail(award.mailID, award.mailType);
                this.DelMailInfoByID(award.mailID, award.mailType);
                GlobalUI.UIAPI.RefreshRedPoint();
            }
            else
            {
                // Any return code other than RC_OK only shows a notification; the cache and the
                // windows are left unchanged.
                GlobalUI.UIAPI.ShowNotifyMessage("请求失败");
            }
        }

        /// <summary>
        /// Sorts each pushed mail into the list for its type. Mails with a type other than 0, 1 or
        /// 2 are dropped without notice, a null list is ignored, and nothing removes duplicates, so
        /// a mail ID pushed twice appears twice.
        /// </summary>
        private void PushMailList(List<loginServer.mail.s2c.MailInfo> mailList)
        {
            if (mailList != null)
            {
                int count = mailList.Count;
                for (int i = 0; i < count; i++)
                {
                    if (mailList[i].mailType == 0)
                    {
                        this.m_serverMailList.commonList.Add(mailList[i]);
                    }
                    else
                    {
                        if (1 == mailList[i].mailType)
                        {
                            this.m_serverMailList.serverAwardList.Add(mailList[i]);
                        }
                        else
                        {
                            if (2 == mailList[i].mailType)
                            {
                                this.m_serverMailList.ownerList.Add(mailList[i]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends a claim for one mail, identified by its ID and type.
        /// </summary>
        public void ReceiveMailRewards(loginServer.mail.s2c.MailInfo mailinfo)
        {
            loginServer.mail.c2s.DoMailAward request = new loginServer.mail.c2s.DoMailAward {
                mailID = mailinfo.mailID,
                mailType = mailinfo.mailType
            };
            GlobalUI.UIAPI.ShowDoingWaitMessage("正在请求", "loginServer.mail.c2s.DoMailAward");
            // 770 is 0x302, used here both as the request ID and as the expected reply ID, so the
            // reply is routed to OnRsq0x000302. The failure action uses the same key as the wait
            // message.
            Singleton<LoginOnlineManager>.Instance.SendWaitBack(770, PBSerializer.NSerialize<loginServer.mail.c2s.DoMailAward>(request), 770, new Action<byte[]>(this.OnRsq0x000302), OnlineUtils.InstanceOnFailAction("loginServer.mail.c2s.DoMailAward"), OnlineUtils.NormalTimtOut);
        }

        /// <summary>
        /// Removes the mail by reference from all three lists, so the caller does not need to know
        /// its type. Each Remove drops at most the first equal entry and does nothing if the mail
        /// is absent.
        /// </summary>
        public void DelMailInfo(loginServer.mail.s2c.MailInfo mailInfo)
        {
            this.m_serverMailList.commonList.Remove(mailInfo);
            this.m_serverMailList.serverAwardList.Remove(mailInfo);
            this.m_serverMailList.ownerList.Remove(mailInfo);
        }

        /// <summary>
        /// Searches the same way as GetMailInfoByID and removes only the first match before
        /// returning. If the ID or type is unknown, nothing changes.
        /// </summary>
        public void DelMailInfoByID(int mailID, int mailType)
        {
            int commonCount;
            int commonIndex;
            int awardCount;
            int awardIndex;
            int ownerCount;
            int ownerIndex;
            if (mailType == 0)
            {
                commonCount = this.m_serverMailList.commonList.Count;
                commonIndex = 0;
                while (commonIndex < commonCount)
                {
                    if (mailID == this.m_serverMailList.commonList[commonIndex].mailID)
                    {
                        this.m_serverMailList.commonList.Remove(this.m_serverMailList.commonList[commonIndex]);
                        return;
                    }
                    commonIndex++;
                }
            }
            if (1 == mailType)
            {
                awardCount = this.m_serverMailList.serverAwardList.Count;
                awardIndex = 0;
                while (awardIndex < awardCount)
                {
                    if (mailID == this.m_serverMailList.serverAwardList[awardIndex].mailID)
                    {
                        this.m_serverMailList.serverAwardList.Remove(this.m_serverMailList.serverAwardList[awardIndex]);
                        return;
                    }
                    awardIndex++;
                }
            }
            if (2 == mailType)
            {
                ownerCount = this.m_serverMailList.ownerList.Count;
                ownerIndex = 0;
                while (ownerIndex < ownerCount)
                {
                    if (mailID == this.m_serverMailList.ownerList[ownerIndex].mailID)
                    {
                        this.m_serverMailList.ownerList.Remove(this.m_serverMailList.ownerList[ownerIndex]);
                        return;
                    }
                    ownerIndex++;
                }
            }
        }

        /// <summary>
        /// The setter replaces the cache without touching m_isGetMails, so the counts stay hidden
        /// or shown exactly as before.
        /// </summary>
        public loginServer.mail.s2c.ServerMailList ServerMailList
        {
            get
            {
                return this.m_serverMailList;
            }
            set
            {
                this.m_serverMailList = value;
            }
        }

        /// <summary>
        /// Lets callers tell whether a full list has been received since listeners were last added.
        /// </summary>
        public bool IsGetMails
        {
            get
            {
                return this.m_isGetMails;
            }
        }
    }
}
