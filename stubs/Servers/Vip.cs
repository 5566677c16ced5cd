// Stand-in for the game's servers: the daily VIP salary and benefit coins, and the sign-in
// awards, from tables of its own; each claim is checked against the player's state today.
using System;
using System.Collections.Generic;
using System.Linq;
using SysaRix.Codec;
using loginServer.exchange.s2c;

namespace ElmeTia.Servers
{
    public partial class Player
    {
        /// <summary>Claims today: "type:level" to count.</summary>
        public readonly Dictionary<string, int> ClaimsToday = new Dictionary<string, int>();
        /// <summary>Continuous sign-in: the days of this week signed (bit day-1), and whether today is signed.</summary>
        public int SignedDays;
        public bool SignedToday;
        /// <summary>Days signed in all, and the cumulative boxes taken (bit day-1).</summary>
        public int TotalSignDays;
        public int BoxesTaken;
    }

    public partial class ServerHost
    {
        public const int BenefitType = 1, SalaryType = 2;
        public const int MaxVip = 5;

        /// <summary>The daily awards per VIP level: how many claims, the coin threshold (benefit) and the coins.</summary>
        public VipAwardInfo AwardFor(int type, int level, Player p)
        {
            bool salary = type == SalaryType;
            int max = salary ? 1 : 2 + level;
            int used = p.ClaimsToday.TryGetValue(type + ":" + level, out int n) ? n : 0;
            return new VipAwardInfo
            {
                memberOrder = level,
                maxNum = max,
                // A level above the player's is shown as one to buy.
                usedNum = level > p.MemberOrder ? -1 : used,
                userMaxScore = salary ? 0 : 2000,
                maxAwardScore = salary ? 1000 * level : 5000 + 1000 * level,
            };
        }

        /// <summary>What a claim pays: the salary in full; the benefit tops the coins and box up to its top.</summary>
        public static int PayOf(int type, int maxAwardScore, Player p)
        {
            return type == BenefitType ? (int)Math.Max(0, maxAwardScore - (p.Score + p.Insure)) : maxAwardScore;
        }

        /// <summary>The week's sign-in awards, the cumulative boxes and the VIP multiples.</summary>
        public readonly SignConfig Signs = MakeSignConfig();

        private static SignConfig MakeSignConfig()
        {
            SignConfig c = new SignConfig();
            for (int d = 1; d <= 7; d++) c.continueSign.Add(new SignAward { signDay = d, score = d == 7 ? 0 : 200 * d, present = d == 7 ? 50 : 0 });
            foreach (int d in new[] { 3, 5, 7, 14, 22 }) c.totalSign.Add(new SignAward { signDay = d, score = 500 * d });
            for (int v = 0; v <= MaxVip; v++) c.vipSignInfo.Add(new VipSignMulti { memberOrder = v, multipleNum = (1 + 0.2 * v).ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) });
            return c;
        }

        private int Multiply(int score, int vip) { return (int)Math.Round(score * (1 + 0.2 * vip)); }

        partial void RegisterVip()
        {
            Login.On(0x000401, (c, data) =>
            {
                int type = data.NDeserialize<loginServer.exchange.c2s.GetVipScoreAwardInfo>().awardType;
                var reply = new GetVipScoreAwardInfo { awardType = type };
                for (int lv = type == SalaryType ? 1 : 0; lv <= MaxVip; lv++) reply.list.Add(AwardFor(type, lv, c.Player));
                c.Send(0x000401, reply);
            });

            Login.On(0x000402, (c, data) =>
            {
                var req = data.NDeserialize<loginServer.exchange.c2s.DoVipScoreAward>();
                Player p = c.Player;
                VipAwardInfo award = AwardFor(req.awardType, req.memberOrder, p);
                string why = req.memberOrder != p.MemberOrder ? "VIP等级不符"
                    : award.usedNum >= award.maxNum ? "今日已领取"
                    : req.awardType == BenefitType && p.Score + p.Insure > award.userMaxScore ? "金币高于领取条件"
                    : null;
                int pay = why == null ? PayOf(req.awardType, award.maxAwardScore, p) : 0;
                if (why == null)
                {
                    string key = req.awardType + ":" + req.memberOrder;
                    p.ClaimsToday[key] = (p.ClaimsToday.TryGetValue(key, out int n) ? n : 0) + 1;
                    p.Score += pay;
                    // The new total first, so the window's refresh on the reply sees it.
                    PushScore(p);
                }
                c.Send(0x000402, new DoVipScoreAward
                {
                    code = why == null ? DoVipScoreAward.RetCode.RC_OK : DoVipScoreAward.RetCode.RC_ERROR,
                    msg = why ?? "",
                    score = pay,
                    usedTimes = why == null ? award.usedNum + 1 : award.usedNum,
                    awardType = req.awardType,
                    memberOrder = req.memberOrder,
                });
            });

            Login.On(0x000413, (c, data) => c.Send(0x000413, Signs));

            Login.On(0x000414, (c, data) =>
            {
                Player p = c.Player;
                int today = SignDayToday(p);
                var reply = new MySignInfo();
                reply.list.Add(new SignInfo { signType = 1, signStatus = p.SignedDays, signNum = today });
                reply.list.Add(new SignInfo { signType = 2, signStatus = p.BoxesTaken, signNum = p.TotalSignDays });
                c.Send(0x000414, reply);
            });

            Login.On(0x000415, (c, data) =>
            {
                var req = data.NDeserialize<loginServer.exchange.c2s.DoSign>();
                Player p = c.Player;
                SignAward award = null;
                string why = null;
                if (req.signType == 1)
                {
                    if (p.SignedToday || req.signDays != SignDayToday(p)) why = "今日已签到或不是今天";
                    else
                    {
                        award = Signs.continueSign.First(a => a.signDay == req.signDays);
                        p.SignedDays |= 1 << (req.signDays - 1);
                        p.SignedToday = true;
                        p.TotalSignDays++;
                    }
                }
                else
                {
                    SignAward box = Signs.totalSign.FirstOrDefault(a => a.signDay == req.signDays);
                    if (box == null || p.TotalSignDays < box.signDay || (p.BoxesTaken >> (box.signDay - 1) & 1) == 1) why = "未达到或已领取";
                    else
                    {
                        award = box;
                        p.BoxesTaken |= 1 << (box.signDay - 1);
                    }
                }
                SignAward granted = null;
                if (award != null)
                {
                    granted = new SignAward { signDay = award.signDay, score = Multiply(award.score, p.MemberOrder), present = award.present, memberOrder = award.memberOrder, memberDays = award.memberDays };
                    p.Score += granted.score;
                    p.Present += granted.present;
                }
                c.Send(0x000415, new DoSign
                {
                    code = why == null ? DoSign.RetCode.RC_OK : DoSign.RetCode.RC_ERROR,
                    msg = why ?? "",
                    sign = granted ?? new SignAward(),
                    vipInfo = Signs.vipSignInfo.First(v => v.memberOrder == p.MemberOrder),
                });
                if (why == null) PushScore(p);
            });

            Commands["newday"] = arg => WithPlayer(arg, p =>
            {
                m_towerYesterday.Clear();
                m_towerYesterday.AddRange(TowerToday());
                p.ClaimsToday.Clear();
                p.SignedToday = false;
                if (p.SignedDays == 0x7F) p.SignedDays = 0;
                return "a new day for " + p.GameID;
            });
        }

        /// <summary>Today's day of the week's sign-in: the day after the last one signed, or that one if signed today.</summary>
        private static int SignDayToday(Player p)
        {
            int signed = 0;
            for (int d = 0; d < 7; d++) if ((p.SignedDays >> d & 1) == 1) signed++;
            return p.SignedToday ? signed : signed + 1;
        }
    }
}
