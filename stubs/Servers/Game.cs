// Stand-in for the game's servers: the game rooms. Tables of four chairs; a sitting player gets
// the game setup, the scene and spawn waves on a timer; hits are checked against the player's
// coins and the monster being out; a monster is caught after as many hits as half its multiple
// (rounded up), paying bet x multiple; chat, gifts, in-game benefit coins and broadcasts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using SysaRix.Codec;
using gameServer.login.s2c;
using GameUserInfo = gameServer.login.s2c.UserInfo;

namespace ElmeTia.Servers
{
    public class Seat
    {
        public Player Player;
        public Conn Conn;
        public int Table = 0xffff, Chair = 0xffff;
        public int Bet = 1;
        /// <summary>The table last stood up from: a sit-down left to the server goes elsewhere if it can (next table).</summary>
        public int LeftTable = -1;
        /// <summary>The link's room.</summary>
        public Room Room;
    }

    public class LiveMonster
    {
        public int ID, Kind, Path, Multi, Hits;
        public DateTime Until;
    }

    public class Room
    {
        /// <summary>Chairs are numbered from 1, as the game page maps seats to its views.</summary>
        public const int Tables = 20, Chairs = 4;
        public uint NodeID;
        public readonly List<Seat> Seats = new List<Seat>();
        /// <summary>Monsters out per table.</summary>
        public readonly Dictionary<int, List<LiveMonster>> Monsters = new Dictionary<int, List<LiveMonster>>();
        public IEnumerable<Seat> AtTable(int table) { return Seats.Where(s => s.Table == table && s.Chair != 0xffff); }
    }

    public partial class ServerHost
    {
        public const int MinBet = 1, MaxBet = 100, Holes = 9;
        public readonly Dictionary<uint, Room> Rooms = new Dictionary<uint, Room>();
        private int m_nextMonsterID = 1;
        private Timer m_spawnTimer;
        /// <summary>Seconds between spawn waves; a new scene every so many waves.</summary>
        public double WaveSeconds = 1;
        public int WavesPerScene = 15;
        private int m_waves;

        /// <summary>The monster kinds of the client's config, with the multiples the catch rule uses.</summary>
        public static int MultiOf(int kind) { return kind * 2; }

        private static readonly int[] Kinds = { 1, 2, 3, 4, 5, 6, 7, 8 };

        private void RegisterGame()
        {
            int period = (int)(WaveSeconds * 1000);
            m_spawnTimer = new Timer(_ => { lock (Link.StateLock) SpawnWave(); }, null, period, period);
            Commands["broadcast"] = text =>
            {
                foreach (Room r in Rooms.Values)
                    foreach (Seat s in r.Seats) s.Conn.Send(0xFF0000, new common.misc.s2c.SystemMessage { msg = text, type = 4 });
                return "broadcast sent";
            };
        }

        private Seat SeatOf(Conn c) { return c.Tags.TryGetValue("seat", out object s) ? (Seat)s : null; }

        private void RegisterRoom(Link room, uint nodeID)
        {
            Room r = new Room { NodeID = nodeID };
            Rooms[nodeID] = r;
            room.Disconnected += c => { Seat s = SeatOf(c); if (s != null) Leave(r, s, true); };

            room.On(0x010100, (c, data) =>
            {
                var req = data.NDeserialize<gameServer.login.c2s.Login>();
                Player p = State.Players.FirstOrDefault(x => x.Session == req.session);
                if (p == null)
                {
                    c.Send(0x010100, new Login { code = LoginRetCode.RC_INVALID_SESSION, msg = "会话无效" });
                    return;
                }
                Seat seat = new Seat { Player = p, Conn = c, Room = r };
                c.Tags["seat"] = seat;
                c.Player = p;
                r.Seats.Add(seat);
                c.Send(0x010100, new Login { code = LoginRetCode.RC_OK });
                c.Send(0x010102, new ServerConfig { tableCount = Room.Tables, chairCount = Room.Chairs, serverType = 1 });
                c.Send(0x010106, InfoOf(seat));
                var view = new UserInfoViewPort();
                foreach (Seat o in r.Seats.Where(o => o != seat)) view.list.Add(InfoOf(o));
                c.Send(0x010107, view);
                var tables = new TableStatusList();
                for (int t = 0; t < Room.Tables; t++) tables.list.Add(new TableStatus { tableID = (uint)t, sitCount = (uint)r.AtTable(t).Count() });
                c.Send(0x010105, tables);
                foreach (Seat o in r.Seats.Where(o => o != seat)) o.Conn.Send(0x010106, InfoOf(seat));
            });

            room.On(0x010109, (c, data) =>
            {
                Seat s = SeatOf(c);
                c.Send(0x010109, new Logout { code = Logout.RetCode.RC_OK });
                if (s != null) Leave(r, s, true);
            });

            room.On(0x010200, (c, data) =>
            {
                var req = data.NDeserialize<gameServer.table.c2s.UserSitDown>();
                Seat s = SeatOf(c);
                var code = gameServer.table.s2c.UserSitDown.RetCode.RC_OK;
                int table = req.tableID, chair = req.chairID;
                if (table == 0xffff || table < 0 || table >= Room.Tables)
                    table = Enumerable.Range(0, Room.Tables).OrderBy(t => t == s.LeftTable).FirstOrDefault(t => r.AtTable(t).Count() < Room.Chairs);
                if (chair == 0xffff || chair < 1 || chair > Room.Chairs)
                    chair = Enumerable.Range(1, Room.Chairs).Where(ch => !r.AtTable(table).Any(o => o.Chair == ch)).DefaultIfEmpty(-1).First();
                if (chair < 0 || r.AtTable(table).Any(o => o.Chair == chair && o != s)) code = gameServer.table.s2c.UserSitDown.RetCode.RC_ROOM_FULL;
                else if (s.Player.Score < 1) code = gameServer.table.s2c.UserSitDown.RetCode.RC_MIN_ENTER_SCORE;
                if (code == gameServer.table.s2c.UserSitDown.RetCode.RC_OK)
                {
                    s.Table = table;
                    s.Chair = chair;
                    s.Bet = MinBet;
                    s.Player.InGame = true;
                    // The others at the table, then the player's own seat to everyone.
                    var view = new UserInfoViewPort();
                    foreach (Seat o in r.AtTable(table).Where(o => o != s)) view.list.Add(InfoOf(o));
                    c.Send(0x010107, view);
                    foreach (Seat o in r.Seats) o.Conn.Send(0x010201, new gameServer.table.s2c.UserStatus { userID = s.Player.UserID, tableID = table, chairID = chair, userStatus = 2 });
                }
                c.Send(0x010200, new gameServer.table.s2c.UserSitDown { code = code, msg = code == gameServer.table.s2c.UserSitDown.RetCode.RC_OK ? "" : "座位已满或金币不足" });
            });

            room.On(0x010204, (c, data) =>
            {
                Seat s = SeatOf(c);
                bool ok = s != null && s.Chair != 0xffff;
                if (ok) Leave(r, s, false);
                c.Send(0x010204, new gameServer.table.s2c.UserStandUp { code = ok ? gameServer.table.s2c.UserStandUp.RetCode.RC_OK : gameServer.table.s2c.UserStandUp.RetCode.RC_INVALID_TABLE });
            });

            room.On(0x010202, (c, data) =>
            {
                Seat s = SeatOf(c);
                if (s == null || s.Chair == 0xffff) return;
                if (r.NodeID == TowerNode) { StartTowerLevel(r, s); return; }
                var config = new elmetia.s2c.GameConfig { minBullet = MinBet, maxBullet = MaxBet };
                foreach (int k in Kinds)
                    config.monsterList.Add(new elmetia.s2c.MonsterItem { monsterKindID = k, speed = 5, name = "monster" + k, liveTime = 6, holdTime = 300, minMulti = MultiOf(k), maxMulti = MultiOf(k) });
                for (int e = 1; e <= Room.Chairs; e++) config.emplaceList.Add(new elmetia.s2c.EmplacementItem { emplacementID = e });
                c.Send(0x020001, config);
                var scene = new elmetia.s2c.GameScense { scenseID = 1, lastScenseTime = 60 };
                foreach (LiveMonster m in MonstersOf(r, s.Table)) scene.list.Add(ToMonster(m));
                c.Send(0x020002, scene);
                foreach (Seat o in r.AtTable(s.Table).Where(o => o != s))
                {
                    c.Send(0x020006, new elmetia.s2c.ChangeBullet { chairID = o.Chair, bulletMultiple = o.Bet });
                    c.Send(0x020007, new elmetia.s2c.ChangeUserScore { chairID = o.Chair, score = o.Player.Score });
                    // And the newcomer's bet to those already seated.
                    o.Conn.Send(0x020006, new elmetia.s2c.ChangeBullet { chairID = s.Chair, bulletMultiple = s.Bet });
                }
            });

            room.On(0x020000, (c, data) =>
            {
                var req = data.NDeserialize<elmetia.c2s.UserFire>();
                Seat s = SeatOf(c);
                if (s == null || s.Chair == 0xffff) return;
                LiveMonster m = MonstersOf(r, s.Table).FirstOrDefault(x => x.ID == req.lockMonsterID && x.Until > DateTime.Now);
                int bet = Math.Max(MinBet, Math.Min(MaxBet, req.bulletMultiple));
                if (m == null || s.Player.Score < bet) return;
                s.Player.Score -= bet;
                ToTable(r, s.Table, 0x020000, new elmetia.s2c.UserFire { chairID = s.Chair, emplacementID = req.emplacementID, bulletID = req.bulletID, pathID = m.Path, bulletMultiple = bet, lockMonsterID = m.ID });
                m.Hits++;
                if (m.Hits * 2 >= m.Multi)
                {
                    MonstersOf(r, s.Table).Remove(m);
                    long pay = (long)bet * m.Multi;
                    long present = m.Multi >= 10 ? 1 : 0;
                    s.Player.Score += pay;
                    s.Player.Present += present;
                    var catchMsg = new elmetia.s2c.CatchMonster { chairID = s.Chair, monster = ToMonster(m), score = pay, multi = m.Multi, present = present };
                    if (m.Multi >= 8)
                    {
                        catchMsg.itemList.Add(new elmetia.s2c.CatchItem { itemID = 1, stack = 1 });
                        GiveItems(s.Player, new Dictionary<int, int> { { 1, 1 } });
                    }
                    ToTable(r, s.Table, 0x020004, catchMsg);
                }
                ToTable(r, s.Table, 0x020007, new elmetia.s2c.ChangeUserScore { chairID = s.Chair, score = s.Player.Score });
                c.Send(0x01FF01, UserScoreOf(s.Player));
            });

            room.On(0x020006, (c, data) =>
            {
                var req = data.NDeserialize<elmetia.c2s.ChangeBullet>();
                Seat s = SeatOf(c);
                if (s == null || req.bulletMultiple < MinBet || req.bulletMultiple > MaxBet) return;
                s.Bet = req.bulletMultiple;
                ToTable(r, s.Table, 0x020006, new elmetia.s2c.ChangeBullet { chairID = s.Chair, bulletMultiple = s.Bet });
            });

            // In-game benefit coins: the same table as the login server's.
            room.On(0x010300, (c, data) =>
            {
                int type = data.NDeserialize<gameServer.exchange.c2s.GetVipScoreAwardInfo>().awardType;
                var reply = new gameServer.exchange.s2c.GetVipScoreAwardInfo { awardType = type };
                for (int lv = type == SalaryType ? 1 : 0; lv <= MaxVip; lv++)
                {
                    var a = AwardFor(type, lv, c.Player);
                    reply.list.Add(new gameServer.exchange.s2c.VipAwardInfo { memberOrder = a.memberOrder, maxNum = a.maxNum, usedNum = a.usedNum, userMaxScore = a.userMaxScore, maxAwardScore = a.maxAwardScore });
                }
                c.Send(0x010300, reply);
            });
            room.On(0x010301, (c, data) =>
            {
                var req = data.NDeserialize<gameServer.exchange.c2s.DoVipScoreAward>();
                Player p = c.Player;
                var a = AwardFor(req.awardType, req.memberOrder, p);
                bool ok = req.memberOrder == p.MemberOrder && a.usedNum < a.maxNum && (req.awardType != BenefitType || p.Score + p.Insure <= a.userMaxScore);
                int pay = ok ? PayOf(req.awardType, a.maxAwardScore, p) : 0;
                if (ok)
                {
                    string key = req.awardType + ":" + req.memberOrder;
                    p.ClaimsToday[key] = (p.ClaimsToday.TryGetValue(key, out int n) ? n : 0) + 1;
                    p.Score += pay;
                }
                c.Send(0x010301, new gameServer.exchange.s2c.DoVipScoreAward
                {
                    code = ok ? gameServer.exchange.s2c.DoVipScoreAward.RetCode.RC_OK : gameServer.exchange.s2c.DoVipScoreAward.RetCode.RC_ERROR,
                    msg = ok ? "" : "不满足领取条件",
                    score = pay,
                    usedTimes = ok ? a.usedNum + 1 : a.usedNum,
                    awardType = req.awardType,
                    memberOrder = req.memberOrder,
                });
                Seat s = SeatOf(c);
                if (ok && s != null && s.Chair != 0xffff) ToTable(r, s.Table, 0x020007, new elmetia.s2c.ChangeUserScore { chairID = s.Chair, score = p.Score });
                if (ok) c.Send(0x01FF01, UserScoreOf(p));
            });

            // Gifts: the items, and one bought and sent to a chair.
            room.On(0x010400, (c, data) =>
            {
                var reply = new gameServer.item.s2c.ItemConfig();
                foreach (var g in Gifts) reply.list.Add(new gameServer.item.s2c.Item { itemID = g.Key, name = "礼物" + g.Key, price = g.Value, status = 1 });
                c.Send(0x010400, reply);
            });
            room.On(0x010401, (c, data) =>
            {
                var req = data.NDeserialize<gameServer.item.c2s.BuyAndSendItem>();
                Seat s = SeatOf(c);
                int stack = Math.Max(1, req.stack);
                int price = Gifts.TryGetValue(req.itemID, out int unit) ? unit * stack : -1;
                bool ok = s != null && price > 0 && s.Player.Score >= price && r.AtTable(s.Table).Any(o => o.Chair == req.chairID);
                if (ok) s.Player.Score -= price;
                c.Send(0x010401, new gameServer.item.s2c.BuyAndSendItem { code = ok ? gameServer.item.s2c.BuyAndSendItem.RetCode.RC_OK : gameServer.item.s2c.BuyAndSendItem.RetCode.RC_ERROR, msg = ok ? "" : "赠送失败", price = ok ? price : 0 });
                if (!ok) return;
                ToTable(r, s.Table, 0x010402, new gameServer.item.s2c.PlayingTransferItemMsg { sendChairID = s.Chair, receiveChairID = req.chairID, itemID = req.itemID, stack = stack });
                ToTable(r, s.Table, 0x020007, new elmetia.s2c.ChangeUserScore { chairID = s.Chair, score = s.Player.Score });
            });

            // Chat: the phrases and emojis, and what a chair says.
            room.On(0x010500, (c, data) =>
            {
                var reply = new gameServer.system.s2c.ChatConfig();
                for (int i = 0; i < Phrases.Length; i++) reply.list.Add(new gameServer.system.s2c.Chat { id = i + 1, msg = Phrases[i] });
                c.Send(0x010500, reply);
            });
            room.On(0x010501, (c, data) =>
            {
                int id = data.NDeserialize<gameServer.system.c2s.SendChat>().id;
                Seat s = SeatOf(c);
                bool ok = s != null && s.Chair != 0xffff && id >= 1 && id <= Phrases.Length;
                c.Send(0x010501, new gameServer.system.s2c.SendChat { code = ok ? gameServer.system.s2c.SendChat.RetCode.RC_OK : gameServer.system.s2c.SendChat.RetCode.RC_ERROR });
                if (ok) ToTable(r, s.Table, 0x010502, new gameServer.system.s2c.BroadcastChatMsg { chairID = s.Chair, id = id });
            });
            room.On(0x010503, (c, data) =>
            {
                int id = data.NDeserialize<gameServer.system.c2s.SendExpress>().id;
                Seat s = SeatOf(c);
                bool ok = s != null && s.Chair != 0xffff && id >= 1 && id <= 20;
                c.Send(0x010503, new gameServer.system.s2c.SendExpress { code = ok ? gameServer.system.s2c.SendExpress.RetCode.RC_OK : gameServer.system.s2c.SendExpress.RetCode.RC_ERROR });
                if (ok) ToTable(r, s.Table, 0x010504, new gameServer.system.s2c.BroadcastExpress { chairID = s.Chair, id = id });
            });

            RegisterTowerRoom(room, r);
        }

        /// <summary>Gift items: id to price.</summary>
        public readonly Dictionary<int, int> Gifts = new Dictionary<int, int> { { 1, 100 }, { 2, 500 }, { 3, 1000 }, { 4, 5000 } };
        private static readonly string[] Phrases = { "大家好！", "快点吧，等得花都谢了", "又打中了，哈哈", "运气真好", "再见了" };

        /// <summary>The score push (0x01FF01) of a player.</summary>
        private static gameServer.misc.s2c.UserScore UserScoreOf(Player p)
        {
            return new gameServer.misc.s2c.UserScore { userID = p.UserID, score = p.Score, insure = p.Insure, present = p.Present };
        }

        /// <summary>A change made on the login server (the safe box, say) reaches the rooms the player sits in.</summary>
        private void PushScoreToRooms(Player p)
        {
            foreach (Room r in Rooms.Values)
                foreach (Seat s in r.Seats.Where(x => x.Player == p && x.Chair != 0xffff).ToList())
                {
                    s.Conn.Send(0x01FF01, UserScoreOf(p));
                    if (r.NodeID != TowerNode) ToTable(r, s.Table, 0x020007, new elmetia.s2c.ChangeUserScore { chairID = s.Chair, score = p.Score });
                }
        }

        partial void RegisterTowerRoom(Link room, Room r);
        partial void StartTowerLevel(Room r, Seat s);
        public const uint TowerNode = 110;

        private List<LiveMonster> MonstersOf(Room r, int table)
        {
            if (!r.Monsters.TryGetValue(table, out var list)) r.Monsters[table] = list = new List<LiveMonster>();
            list.RemoveAll(m => m.Until <= DateTime.Now);
            return list;
        }

        private static elmetia.s2c.Monster ToMonster(LiveMonster m) { return new elmetia.s2c.Monster { monsterKindID = m.Kind, monsterID = m.ID, pathID = m.Path }; }

        private GameUserInfo InfoOf(Seat s)
        {
            Player p = s.Player;
            return new GameUserInfo
            {
                gameID = p.GameID, userID = p.UserID, faceID = p.FaceID, nickName = p.NickName, gender = p.Gender,
                memberOrder = p.MemberOrder, tableID = s.Table, chairID = s.Chair, userStatus = s.Chair == 0xffff ? 1 : 2,
                score = p.Score, insure = p.Insure, present = p.Present,
            };
        }

        private void ToTable<T>(Room r, int table, uint cmd, T msg)
        {
            foreach (Seat o in r.AtTable(table)) o.Conn.Send(cmd, msg);
        }

        private void Leave(Room r, Seat s, bool logout)
        {
            if (s.Chair != 0xffff)
            {
                int table = s.LeftTable = s.Table;
                foreach (Seat o in r.Seats) o.Conn.Send(0x010201, new gameServer.table.s2c.UserStatus { userID = s.Player.UserID, tableID = 0xffff, chairID = 0xffff, userStatus = logout ? 0 : 1 });
                s.Table = s.Chair = 0xffff;
                if (!r.AtTable(table).Any()) r.Monsters.Remove(table);
            }
            s.Player.InGame = false;
            if (logout) r.Seats.Remove(s);
        }

        /// <summary>A wave: at each table with players, monsters come out of free holes.</summary>
        private void SpawnWave()
        {
            m_waves++;
            foreach (Room r in Rooms.Values)
            {
                if (r.NodeID == TowerNode) { TowerTick(r); continue; }
                foreach (int table in r.Seats.Where(s => s.Chair != 0xffff).Select(s => s.Table).Distinct().ToList())
                {
                    List<LiveMonster> list = MonstersOf(r, table);
                    List<int> free = Enumerable.Range(1, Holes).Where(h => !list.Any(m => m.Path == h)).ToList();
                    if (free.Count == 0) continue;
                    bool newScene = m_waves % WavesPerScene == 0;
                    var spawned = new List<elmetia.s2c.Monster>();
                    for (int i = 0; i < Math.Min(newScene ? 4 : 2, free.Count); i++)
                    {
                        int kind = Kinds[m_rand.Next(Kinds.Length)];
                        LiveMonster m = new LiveMonster { ID = m_nextMonsterID++, Kind = kind, Path = free[m_rand.Next(free.Count)], Multi = MultiOf(kind), Until = DateTime.Now.AddSeconds(6) };
                        free.Remove(m.Path);
                        list.Add(m);
                        spawned.Add(ToMonster(m));
                    }
                    if (newScene)
                    {
                        var sw = new elmetia.s2c.SwitchScene { maxLiveTime = 6 };
                        sw.monsterList.AddRange(spawned);
                        ToTable(r, table, 0x020008, sw);
                    }
                    else
                    {
                        var spawn = new elmetia.s2c.MonsterSpawn();
                        spawn.list.AddRange(spawned);
                        ToTable(r, table, 0x020003, spawn);
                    }
                }
            }
        }

        partial void TowerTickPart(Room r);
        private void TowerTick(Room r) { TowerTickPart(r); }
    }
}
