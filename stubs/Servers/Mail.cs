// Stand-in for the game's servers: mails and notices. A new player gets a few of each; the list
// goes out at login; taking a mail's award grants it; a console command pushes a new mail.
using System;
using System.Collections.Generic;
using System.Linq;
using SysaRix.Codec;
using MailInfo = loginServer.mail.s2c.MailInfo;

namespace ElmeTia.Servers
{
    public partial class Player
    {
        public readonly List<MailInfo> Mails = new List<MailInfo>();
    }

    public partial class ServerHost
    {
        private int m_nextMailID = 1;

        private static int Now() { return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }

        public MailInfo NewMail(int type, string title, string content, long gold = 0, long present = 0, int vip = 0, int vipDays = 0)
        {
            return new MailInfo
            {
                mailID = m_nextMailID++,
                mailType = type,
                title = title,
                content = content,
                gold = gold,
                present = present,
                vip = vip,
                vipDays = vipDays,
                createTime = Now(),
                endTime = Now() + 7 * 24 * 3600,
            };
        }

        partial void RegisterMail()
        {
            State.NewPlayer += p =>
            {
                p.Mails.Add(NewMail(0, "欢迎来到游戏", "欢迎！祝您游戏愉快。"));
                p.Mails.Add(NewMail(0, "维护公告", "本周三凌晨进行例行维护。"));
                p.Mails.Add(NewMail(1, "新手礼包", "送您一份新手礼包。", gold: 2000, present: 100));
                p.Mails.Add(NewMail(2, "好友赠礼", "您的好友送您金币。", gold: 500));
            };
            AfterLogin += c =>
            {
                var list = new loginServer.mail.s2c.ServerMailList();
                foreach (MailInfo m in c.Player.Mails)
                {
                    (m.mailType == 0 ? list.commonList : m.mailType == 1 ? list.serverAwardList : list.ownerList).Add(m);
                }
                c.Send(0x000300, list);
            };
            Login.On(0x000302, (c, data) =>
            {
                var req = data.NDeserialize<loginServer.mail.c2s.DoMailAward>();
                Player p = c.Player;
                MailInfo m = p.Mails.FirstOrDefault(x => x.mailID == req.mailID && x.mailType == req.mailType && x.mailType != 0);
                if (m != null)
                {
                    p.Mails.Remove(m);
                    p.Score += m.gold;
                    p.Present += m.present;
                    if (m.vip > p.MemberOrder) p.MemberOrder = m.vip;
                }
                c.Send(0x000302, new loginServer.mail.s2c.DoMailAward
                {
                    code = m != null ? loginServer.mail.s2c.DoMailAward.RetCode.RC_OK : loginServer.mail.s2c.DoMailAward.RetCode.RC_ERROR,
                    msg = m != null ? "" : "邮件不存在或已领取",
                    mailID = req.mailID,
                    mailType = req.mailType,
                });
                if (m != null) PushScore(p);
            });
            Commands["mail"] = arg => WithPlayer(arg, p =>
            {
                MailInfo m = NewMail(2, "系统赠礼", "系统送您金币。", gold: 1000);
                p.Mails.Add(m);
                var push = new loginServer.mail.s2c.PushMail();
                push.list.Add(m);
                p.LoginConn?.Send(0x000301, push);
                return "mail " + m.mailID + " pushed to " + p.GameID;
            });
        }
    }
}
