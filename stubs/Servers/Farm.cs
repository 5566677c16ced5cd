// Stand-in for the game's servers: the farm. A farm per player (exp, open or closed, creatures
// in holes with their weight), the config, and buy, feed, sell, visit, records and the open state
// computed on that state.
using System;
using System.Collections.Generic;
using System.Linq;
using SysaRix.Codec;
using loginServer.farm.s2c;

namespace ElmeTia.Servers
{
    public partial class Player
    {
        public int FarmExp;
        /// <summary>0 open to visitors, 1 private.</summary>
        public int FarmOpenState;
        public readonly List<UserMonster> Creatures = new List<UserMonster>();
        public readonly List<FeedRecord> FeedRecords = new List<FeedRecord>();
    }

    public partial class ServerHost
    {
        public readonly FarmConfig Farm = MakeFarmConfig();

        private static FarmConfig MakeFarmConfig()
        {
            FarmConfig c = new FarmConfig { sealBasePrice = 10 };
            // Named after the client's art for each id (FarmGameConfig, the basic game's monster kinds).
            string[] names = { "蜗牛", "蜜蜂", "小鸡", "小兔", "大蜜蜂", "大公鸡" };
            for (int i = 1; i <= names.Length; i++)
                c.mList.Add(new Monster { id = i, name = names[i - 1], baseWeight = 10 * i, maxWeight = 10 * i + 50, buyVip = 0, price = 500 * i });
            c.feedList.Add(new FeedItem { itemID = 1, addExp = 5, addWeight = 2, minNum = 1 });
            c.feedList.Add(new FeedItem { itemID = 2, addExp = 3, addWeight = 1, minNum = 1 });
            c.feedList.Add(new FeedItem { itemID = 3, addExp = 10, addWeight = 5, minNum = 2 });
            c.feedList.Add(new FeedItem { itemID = 4, addExp = 20, addWeight = 10, minNum = 1 });
            int[][] holes = { new[] { 1, 2, 3 }, new[] { 1, 2, 3, 4, 5 }, new[] { 1, 2, 3, 4, 5, 6, 7 }, new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 } };
            int[] maxExp = { 100, 300, 600, 100000 };
            for (int lv = 1; lv <= holes.Length; lv++)
            {
                Exp e = new Exp { level = lv, maxExp = maxExp[lv - 1] };
                e.holeID.AddRange(holes[lv - 1]);
                Farm_Add(c, e);
            }
            return c;
        }

        private static void Farm_Add(FarmConfig c, Exp e) { c.expList.Add(e); }

        /// <summary>The holes open at an exp: those of the first level whose top it has not passed.</summary>
        public List<int> OpenHoles(int exp) { return (Farm.expList.FirstOrDefault(e => exp < e.maxExp) ?? Farm.expList.Last()).holeID; }

        private loginServer.farm.s2c.Farm FarmOf(Player p)
        {
            return new loginServer.farm.s2c.Farm { gameID = p.GameID, nickName = p.NickName, faceID = p.FaceID, memberOrder = p.MemberOrder, exp = p.FarmExp, openState = p.FarmOpenState };
        }

        partial void RegisterFarm()
        {
            State.NewPlayer += p =>
            {
                p.Items[1] = 20;
                p.Items[2] = 20;
                p.Items[3] = 10;
            };

            Login.On(0x000800, (c, data) => c.Send(0x000800, Farm));

            Login.On(0x000801, (c, data) =>
            {
                var info = new MyFarmInfo { info = FarmOf(c.Player) };
                info.list.AddRange(c.Player.Creatures);
                c.Send(0x000801, info);
            });

            Login.On(0x000802, (c, data) =>
            {
                var req = data.NDeserialize<loginServer.farm.c2s.BuyMonster>();
                Player p = c.Player;
                Monster kind = Farm.mList.FirstOrDefault(m => m.id == req.monsterID);
                string why = kind == null ? "没有这种动物"
                    : !OpenHoles(p.FarmExp).Contains(req.holeID) ? "洞穴还未开放"
                    : p.Creatures.Any(m => m.holeID == req.holeID) ? "洞穴里已经有动物了"
                    : p.MemberOrder < kind.buyVip ? "VIP等级不足"
                    : p.Score < kind.price ? "金币不足" : null;
                var reply = new BuyMonster { code = why == null ? BuyMonster.RetCode.RC_OK : BuyMonster.RetCode.RC_ERROR, msg = why ?? "" };
                if (why == null)
                {
                    UserMonster m = new UserMonster { monsterID = kind.id, holeID = req.holeID, weight = kind.baseWeight, name = kind.name };
                    p.Creatures.Add(m);
                    p.Score -= kind.price;
                    int exp = (int)(kind.price / 50);
                    p.FarmExp += exp;
                    reply.monster = m;
                    reply.exp = exp;
                }
                c.Send(0x000802, reply);
                if (why == null) PushScore(p);
            });

            Login.On(0x000803, (c, data) =>
            {
                var req = data.NDeserialize<loginServer.farm.c2s.SealMonster>();
                Player p = c.Player;
                UserMonster m = p.Creatures.FirstOrDefault(x => x.monsterID == req.monsterID && x.holeID == req.holeID);
                if (m != null)
                {
                    p.Creatures.Remove(m);
                    p.Score += Farm.sealBasePrice * m.weight;
                }
                c.Send(0x000803, new SealMonster
                {
                    code = m != null ? SealMonster.RetCode.RC_OK : SealMonster.RetCode.RC_ERROR,
                    msg = m != null ? "" : "没有这只动物",
                    monsterID = req.monsterID,
                    holeID = req.holeID,
                });
                if (m != null) PushScore(p);
            });

            Login.On(0x000804, (c, data) =>
            {
                var req = data.NDeserialize<loginServer.farm.c2s.FeedMonster>();
                Player p = c.Player;
                Player owner = req.targetGameID == 0 || req.targetGameID == p.GameID ? p : State.ByGameID(req.targetGameID);
                UserMonster m = owner?.Creatures.FirstOrDefault(x => x.holeID == req.holeID && x.monsterID == req.monsterID);
                FeedItem item = Farm.feedList.FirstOrDefault(f => f.itemID == req.itemID);
                int have = p.Items.TryGetValue(req.itemID, out int n) ? n : 0;
                string why = owner == null || m == null ? "没有这只动物"
                    : owner != p && owner.FarmOpenState != 0 ? "对方的动物园没有开放"
                    : item == null || req.itemNum < item.minNum ? "饲料数量不对"
                    : have < req.itemNum ? "饲料不足" : null;
                var reply = new FeedMonster { code = why == null ? FeedMonster.RetCode.RC_OK : FeedMonster.RetCode.RC_ERROR, msg = why ?? "", holeID = req.holeID, monsterID = req.monsterID };
                if (why == null)
                {
                    // The feed used is pushed as a change (0x000902), which the feed bar follows.
                    GiveItems(p, new Dictionary<int, int> { { req.itemID, -req.itemNum } });
                    reply.addWeight = item.addWeight * req.itemNum;
                    reply.addExp = item.addExp * req.itemNum;
                    m.weight += reply.addWeight;
                    p.FarmExp += reply.addExp;
                    Monster kind = Farm.mList.First(k => k.id == m.monsterID);
                    Monster next = Farm.mList.FirstOrDefault(k => k.id == m.monsterID + 1);
                    if (m.weight >= kind.maxWeight && next != null)
                    {
                        m.monsterID = next.id;
                        m.name = next.name;
                        reply.upGradeMonsterID = next.id;
                    }
                    FeedRecord record = new FeedRecord
                    {
                        sendGameID = p.GameID, sendName = p.NickName, receiveGameID = owner.GameID, receiveName = owner.NickName,
                        sendNum = req.itemNum, feedItemID = req.itemID, recordTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
                    };
                    p.FeedRecords.Add(record);
                    if (owner != p) owner.FeedRecords.Add(record);
                }
                c.Send(0x000804, reply);
            });

            Login.On(0x000805, (c, data) =>
            {
                long gameID = data.NDeserialize<loginServer.farm.c2s.ViewFarm>().gameID;
                Player other = State.ByGameID(gameID);
                var reply = new ViewFarm { code = other != null ? ViewFarm.RetCode.RC_OK : ViewFarm.RetCode.RC_ERROR, msg = other != null ? "" : "没有这个玩家" };
                if (other != null)
                {
                    reply.info = FarmOf(other);
                    reply.list.AddRange(other.Creatures);
                }
                c.Send(0x000805, reply);
            });

            Login.On(0x000806, (c, data) =>
            {
                var reply = new MyFarmFeedRecord();
                reply.list.AddRange(c.Player.FeedRecords);
                c.Send(0x000806, reply);
            });

            Login.On(0x000807, (c, data) =>
            {
                var req = data.NDeserialize<loginServer.farm.c2s.operateOpenState>();
                c.Player.FarmOpenState = (int)req.openState;
                c.Send(0x000807, new operateOpenState { code = operateOpenState.RetCode.RC_OK, openState = c.Player.FarmOpenState });
            });
        }
    }
}
