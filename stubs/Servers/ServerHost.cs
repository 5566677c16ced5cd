// Stand-in for the game's servers: the platform, login and game-room listeners and the HTTP
// endpoint, with their handlers registered in the dispatch tables. Tests start it in-process.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SysaRix.Codec;

namespace ElmeTia.Servers
{
    public class ServerSettings
    {
        public int PlatformPort = 2004;
        public int LoginPort = 2001;
        /// <summary>The game rooms' ports: one per node of the NodeList, from this one up (0: any free).</summary>
        public int GamePortBase = 2101;
        public int HttpPort = 2080;
        /// <summary>The folder served under /res/ (it holds ABs/ABsVer.info and the files it lists).</summary>
        public string ResDir = "";
        /// <summary>The resource version announced when the folder holds no ABs/ABsVer.info.</summary>
        public string ResVersion = "1.0.0";
        public string BigVersion = "1.0.0";
        /// <summary>The status the settings window is told (0x000230).</summary>
        public string VersionStatus = "0";
    }

    public partial class ServerHost : IDisposable
    {
        public readonly ServerSettings Settings;
        public readonly State State = new State();
        public readonly Link Platform = new Link("platform", 0x030000);
        public readonly Link Login = new Link("login", 0x000000);
        public readonly List<Link> Games = new List<Link>();
        private Http m_http;

        /// <summary>The nodes the NodeList offers: three hammer rooms and the climb tower.</summary>
        public static readonly uint[] NodeIDs = { 100, 101, 102, 110 };

        public ServerHost(ServerSettings settings)
        {
            Settings = settings;
            RegisterPlatform();
            RegisterLogin();
            RegisterAccount();
            RegisterMail();
            RegisterStore();
            RegisterBank();
            RegisterVip();
            RegisterFarm();
            RegisterGame();
        }

        public int HttpPort { get { return m_http.Port; } }

        public void Start()
        {
            Platform.Start(Settings.PlatformPort);
            Login.Start(Settings.LoginPort);
            for (int i = 0; i < NodeIDs.Length; i++)
            {
                Link g = new Link("game" + NodeIDs[i], 0x010000);
                RegisterRoom(g, NodeIDs[i]);
                g.Start(Settings.GamePortBase == 0 ? 0 : Settings.GamePortBase + i);
                Games.Add(g);
            }
            m_http = new Http(this);
            m_http.Start(Settings.HttpPort);
        }

        public void Dispose() { Stop(); }

        public void Stop()
        {
            Platform.Stop();
            Login.Stop();
            foreach (Link g in Games) g.Stop();
            m_http?.Stop();
        }

        partial void RegisterAccount();
        partial void RegisterMail();
        partial void RegisterStore();
        partial void RegisterBank();
        partial void RegisterVip();
        partial void RegisterFarm();

        // ---------------- platform server ----------------

        private void RegisterPlatform()
        {
            Platform.On(0x030200, (c, data) =>
            {
                var req = data.NDeserialize<platformServer.version.c2s.VersionInfo>();
                Console.WriteLine("[platform] version asked: app {0}, channel {1}", req.version, req.channelID);
                c.Send(0x030200, new platformServer.version.s2c.VersionInfo
                {
                    bigVersion = Settings.BigVersion,
                    resVersion = ResVersion(),
                    resUrl = string.Format("127.0.0.1:{0}/res/", HttpPort),
                });
            });
        }

        /// <summary>The version of the resources served: the first line of ABs/ABsVer.info in the folder, else the setting.</summary>
        public string ResVersion()
        {
            string file = Path.Combine(Settings.ResDir ?? "", "ABs", "ABsVer.info");
            if (!string.IsNullOrEmpty(Settings.ResDir) && File.Exists(file)) return File.ReadLines(file).First().Trim();
            return Settings.ResVersion;
        }

        // ---------------- login server ----------------

        private void RegisterLogin()
        {
            Commands["players"] = arg => string.Join("\n", State.Players.Select(p => string.Format("{0} {1} coins {2} gift {3} box {4} vip {5}", p.GameID, p.NickName, p.Score, p.Present, p.Insure, p.MemberOrder)));
            Commands["drop"] = arg => WithPlayer(arg, p => { p.LoginConn?.Close(); return "dropped the login link of " + p.GameID; });
            Commands["logout"] = arg => WithPlayer(arg, p =>
            {
                p.LoginConn?.Send(0x000101, new loginServer.login.s2c.Logout { code = loginServer.login.s2c.Logout.RetCode.RC_ACCOUNT_LOGIN_SOMEWHERE });
                return "logout pushed to " + p.GameID;
            });
            Login.Disconnected += c => { if (c.Player != null && c.Player.LoginConn == c) c.Player.LoginConn = null; };

            Login.On(0x000100, (c, data) =>
            {
                var req = data.NDeserialize<loginServer.login.c2s.Login>();
                if (string.IsNullOrEmpty(req.session))
                {
                    c.Send(0x000100, new loginServer.login.s2c.Login { code = loginServer.login.s2c.Login.RetCode.RC_INVALID_SESSION, msg = "会话无效" });
                    return;
                }
                Player p = State.PlayerFor(req.session, req.machineID);
                c.Player = p;
                p.LoginConn = c;
                c.Send(0x000100, new loginServer.login.s2c.Login
                {
                    code = loginServer.login.s2c.Login.RetCode.RC_OK,
                    data = new loginServer.login.s2c.LoginSuccess
                    {
                        userID = p.UserID,
                        gameID = p.GameID,
                        faceID = p.FaceID,
                        gender = p.Gender,
                        nickName = p.NickName,
                    },
                });
                PushScore(p);
                AfterLogin?.Invoke(c);
                c.Send(0x000200, NodeList());
            });

            Login.On(0x000230, (c, data) =>
            {
                var req = data.NDeserialize<loginServer.server.c2s.GetVersionInfo>();
                c.Send(0x000230, new loginServer.server.s2c.GetVersionInfo
                {
                    code = loginServer.server.s2c.GetVersionInfo.RetCode.RC_OK,
                    appVersion = Settings.BigVersion,
                    status = Settings.VersionStatus,
                });
            });

            Login.On(0x000220, (c, data) =>
            {
                var err = data.NDeserialize<loginServer.server.c2s.ClientErrorMsg>();
                Console.WriteLine("[login] client error report {0}: {1}", err.errorCode, err.errorStr);
            });

            Login.On(0x000700, (c, data) =>
            {
                var reply = new loginServer.ranking.s2c.WealthRanking();
                foreach (Player p in State.Players.OrderByDescending(x => x.Score).Take(20))
                {
                    reply.list.Add(new loginServer.ranking.s2c.Item
                    {
                        userID = (uint)p.UserID,
                        faceID = p.FaceID,
                        gender = p.Gender,
                        nickName = p.NickName,
                        score = p.Score,
                        memberOrder = p.MemberOrder,
                        gameID = (int)p.GameID,
                    });
                }
                c.Send(0x000700, reply);
            });

            Login.On(0x000900, (c, data) =>
            {
                var reply = new loginServer.item.s2c.ItemConfig();
                foreach (var item in Items) reply.list.Add(new loginServer.item.s2c.Item { itemID = item.Key, name = item.Value, price = 100 * item.Key, status = 1 });
                c.Send(0x000900, reply);
                PushBag(c.Player);
            });

            Login.On(0x000603, (c, data) =>
            {
                Player p = c.Player;
                bool free = p.Renames == 0;
                c.Send(0x000603, new loginServer.account.s2c.CheckNicknameCost
                {
                    code = free ? loginServer.account.s2c.CheckNicknameCost.RetCode.RC_OK : loginServer.account.s2c.CheckNicknameCost.RetCode.RC_COST_SCORE,
                    costScore = free ? 0 : (int)State.RenameCost,
                });
            });

            Login.On(0x000607, (c, data) =>
            {
                var reply = new loginServer.account.s2c.GetNicknameList();
                Random r = new Random();
                foreach (string n in NamePool.OrderBy(x => r.Next()).Take(5)) reply.nickName.Add(n);
                c.Send(0x000607, reply);
            });

            Login.On(0x000602, (c, data) =>
            {
                var req = data.NDeserialize<loginServer.account.c2s.ChangeNickname>();
                Player p = c.Player;
                var code = loginServer.account.s2c.ChangeNickname.RetCode.RC_OK;
                string name = (req.nickName ?? "").Trim();
                long cost = p.Renames == 0 ? 0 : State.RenameCost;
                if (name.Length == 0 || name.Length > 7) code = loginServer.account.s2c.ChangeNickname.RetCode.RC_INVALID_NICKNAME_LEN;
                else if (name == p.NickName) code = loginServer.account.s2c.ChangeNickname.RetCode.RC_SAME_NICKNAME;
                else if (State.Players.Any(x => x != p && x.NickName == name)) code = loginServer.account.s2c.ChangeNickname.RetCode.RC_NICKNAME_ALREADY_USED;
                else if (p.Score < cost) code = loginServer.account.s2c.ChangeNickname.RetCode.RC_NOT_ENOUGH_SCORE;
                if (code == loginServer.account.s2c.ChangeNickname.RetCode.RC_OK)
                {
                    p.NickName = name;
                    p.Score -= cost;
                    p.Renames++;
                }
                c.Send(0x000602, new loginServer.account.s2c.ChangeNickname { code = code, msg = code.ToString() });
                if (cost > 0 && code == loginServer.account.s2c.ChangeNickname.RetCode.RC_OK) PushScore(p);
            });
        }

        /// <summary>Runs a console command on a player named by game id (or the last player when none is named).</summary>
        public string WithPlayer(string arg, Func<Player, string> act)
        {
            string id = (arg ?? "").Split(' ')[0];
            Player p = id.Length == 0 ? State.Players.LastOrDefault() : State.ByGameID(long.TryParse(id, out long g) ? g : -1);
            return p == null ? "no such player: " + id : act(p);
        }

        /// <summary>Runs after a login reply, before the node list that sends the player home (mail and the like hook here).</summary>
        public event Action<Conn> AfterLogin;

        /// <summary>The items the server knows: id to name.</summary>
        public static readonly Dictionary<int, string> Items = new Dictionary<int, string>
        {
            { 1, "胡萝卜" }, { 2, "青草" }, { 3, "饲料" }, { 4, "鲜肉" },
        };

        private static readonly string[] NamePool = { "快乐锤手", "闪电小熊", "金币达人", "勇敢的兔", "风之旅人", "夜行猫", "星光少年", "大力水手" };

        public void PushScore(Player p)
        {
            if (p?.LoginConn == null) return;
            p.LoginConn.Send(0x000102, new loginServer.login.s2c.ScoreInfo
            {
                score = p.Score,
                present = p.Present,
                memberOrder = p.MemberOrder,
                insureScore = p.Insure,
            });
            PushScoreToRooms(p);
        }

        public void PushBag(Player p)
        {
            if (p?.LoginConn == null) return;
            var list = new loginServer.item.s2c.UserItemList();
            foreach (var kv in p.Items) list.list.Add(new loginServer.item.s2c.ItemInfo { itemID = kv.Key, stack = kv.Value });
            p.LoginConn.Send(0x000901, list);
        }

        /// <summary>Gives items (a negative count takes them) and pushes the change (0x000902).</summary>
        public void GiveItems(Player p, Dictionary<int, int> items)
        {
            var added = new loginServer.item.s2c.AddUserItem();
            foreach (var kv in items)
            {
                p.Items[kv.Key] = (p.Items.TryGetValue(kv.Key, out int n) ? n : 0) + kv.Value;
                added.list.Add(new loginServer.item.s2c.ItemInfo { itemID = kv.Key, stack = kv.Value });
            }
            p.LoginConn?.Send(0x000902, added);
        }

        private loginServer.server.s2c.NodeList NodeList()
        {
            var list = new loginServer.server.s2c.NodeList();
            string[] names = { "新手场", "明晶场", "特级场", "闯关场" };
            for (int i = 0; i < NodeIDs.Length; i++)
            {
                var node = new loginServer.server.s2c.NodeList.NodeItem { nodeID = NodeIDs[i], kindID = NodeIDs[i], name = names[i], fullCount = 400 };
                node.serverList.Add(new loginServer.server.s2c.NodeList.NodeItem.ServerItem
                {
                    serverID = NodeIDs[i],
                    serverAddr = "127.0.0.1",
                    serverPort = (uint)(Games.Count > i ? Games[i].Port : 0),
                    serverName = names[i],
                    cellScore = 1,
                    fullCount = 400,
                });
                list.list.Add(node);
            }
            return list;
        }
    }
}
