// Stand-in for the game's servers: the climb tower (node 110). Levels with a bet, a time limit
// and a target of catches; the player's reached level; rankings and the pool score; a level's
// waves on the timer; FinalCalc when the target is reached (the player moves on) or time runs out.
using System;
using System.Collections.Generic;
using System.Linq;
using SysaRix.Codec;
using gameServer.tower.s2c;

namespace ElmeTia.Servers
{
    public partial class Player
    {
        /// <summary>The tower level the player may play (1 to start).</summary>
        public int TowerScene = 1;
        /// <summary>Seconds the last level passed took.</summary>
        public int TowerUseTime;
    }

    public class TowerRun
    {
        public int SceneID, Catches, Target;
        public DateTime Until;
        public bool Over;
    }

    public partial class ServerHost
    {
        public const int TowerLevels = 10;
        /// <summary>Catches that win a level: the level plus two.</summary>
        public static int TargetOf(int scene) { return scene + 2; }
        /// <summary>Seconds a level lasts.</summary>
        public int TowerSeconds = 60;
        public long PoolScore = 100000;
        private readonly Dictionary<Seat, TowerRun> m_towerRuns = new Dictionary<Seat, TowerRun>();
        /// <summary>Yesterday's ranking: today's as it stood at the last new day.</summary>
        private readonly List<Item> m_towerYesterday = new List<Item>();

        /// <summary>Today's ranking: the players by the level reached.</summary>
        private List<Item> TowerToday()
        {
            return State.Players.OrderByDescending(p => p.TowerScene).ThenBy(p => p.UserID)
                .Select(p => new Item { userID = p.UserID, sceneNum = p.TowerScene, lastUseTime = p.TowerUseTime, nickName = p.NickName, score = p.Score, memberOrder = p.MemberOrder, gameID = (int)p.GameID, faceID = p.FaceID }).ToList();
        }

        public Tower TowerOf(int scene)
        {
            return new Tower { sceneID = scene, sceneName = "第" + scene + "关", score = 1000 * scene, bulletMultiple = scene, maxTimes = TowerSeconds };
        }

        public TowerRun RunOf(Seat s) { return m_towerRuns.TryGetValue(s, out var r) ? r : null; }

        partial void RegisterTowerRoom(Link room, Room r)
        {
            if (r.NodeID != TowerNode) return;

            room.On(0x010600, (c, data) =>
            {
                var config = new global::gameServer.tower.s2c.TowerConfig();
                for (int i = 1; i <= TowerLevels; i++) config.list.Add(TowerOf(i));
                for (int v = 0; v <= MaxVip; v++) config.vipMulti.Add(1f + 0.1f * v);
                c.Send(0x010600, config);
            });

            room.On(0x010601, (c, data) =>
            {
                Player me = c.Player;
                var ranking = new TowerRanking { mySceneNum = me.TowerScene, poolScore = PoolScore };
                List<Item> today = TowerToday();
                ranking.todayList.AddRange(today.Take(10));
                ranking.yesterdayList.AddRange(m_towerYesterday.Take(10));
                ranking.myRanking = today.FindIndex(x => x.userID == me.UserID) + 1;
                c.Send(0x010601, ranking);
            });

            room.On(0x020103, (c, data) =>
            {
                int scene = data.NDeserialize<tower.c2s.InScene>().sceneID;
                Seat s = SeatOf(c);
                bool ok = s != null && s.Chair != 0xffff && scene >= 1 && scene <= Math.Min(s.Player.TowerScene, TowerLevels);
                if (ok) m_towerRuns[s] = new TowerRun { SceneID = scene, Target = TargetOf(scene), Until = DateTime.Now.AddSeconds(TowerSeconds) };
                c.Send(0x020103, new tower.s2c.InScene { code = ok ? tower.s2c.InScene.RetCode.RC_OK : tower.s2c.InScene.RetCode.RC_ERROR, msg = ok ? "" : "关卡未开放", sceneID = scene });
            });

            room.On(0x020105, (c, data) =>
            {
                var req = data.NDeserialize<tower.c2s.UserFire>();
                Seat s = SeatOf(c);
                TowerRun run = s == null ? null : RunOf(s);
                if (run == null || run.Over) return;
                int bet = TowerOf(run.SceneID).bulletMultiple;
                LiveMonster m = MonstersOf(r, s.Table).FirstOrDefault(x => x.ID == req.lockMonsterID && x.Until > DateTime.Now);
                if (m == null || s.Player.Score < bet) return;
                s.Player.Score -= bet;
                PoolScore += bet;
                c.Send(0x020105, new tower.s2c.UserFire { chairID = s.Chair, emplacementID = req.emplacementID, bulletID = req.bulletID, pathID = m.Path, bulletMultiple = bet, lockMonsterID = m.ID });
                m.Hits++;
                if (m.Hits * 2 >= m.Multi)
                {
                    MonstersOf(r, s.Table).Remove(m);
                    long pay = (long)bet * m.Multi;
                    s.Player.Score += pay;
                    run.Catches++;
                    c.Send(0x020106, new tower.s2c.CatchMonster { chairID = s.Chair, monster = new tower.s2c.Monster { monsterKindID = m.Kind, monsterID = m.ID, pathID = m.Path }, score = pay, multi = m.Multi });
                }
                c.Send(0x020108, new tower.s2c.ChangeUserScore { chairID = s.Chair, score = s.Player.Score });
                c.Send(0x01FF01, UserScoreOf(s.Player));
                c.Send(0x010602, new TowerPoolInfo { score = PoolScore });
                if (run.Catches >= run.Target) FinishLevel(r, s, run, true);
            });
        }

        /// <summary>The level's end: on success the prize times the VIP multiple, and the next level opens.</summary>
        private void FinishLevel(Room r, Seat s, TowerRun run, bool won)
        {
            run.Over = true;
            m_towerRuns.Remove(s);
            r.Monsters.Remove(s.Table);
            Tower t = TowerOf(run.SceneID);
            float multi = 1f + 0.1f * s.Player.MemberOrder;
            int useTime = TowerSeconds - (int)Math.Max(0, (run.Until - DateTime.Now).TotalSeconds);
            if (won)
            {
                s.Player.Score += (long)(t.score * multi + 0.5f);
                if (run.SceneID == s.Player.TowerScene && s.Player.TowerScene < TowerLevels) s.Player.TowerScene++;
                s.Player.TowerUseTime = useTime;
            }
            // The client adds the prize on FinalCalc; the total after it is the server's.
            s.Conn.Send(0x020102, new tower.s2c.FinalCalc { result = won ? 1 : 0, score = won ? t.score : 0, multi = multi, memberOrder = s.Player.MemberOrder, sceneID = run.SceneID, useTime = useTime });
            if (won) s.Conn.Send(0x01FF01, UserScoreOf(s.Player));
        }

        partial void StartTowerLevel(Room r, Seat s)
        {
            var config = new tower.s2c.GameConfig { minHoleID = 1, maxHoleID = Holes };
            foreach (int k in Kinds)
                config.monsterList.Add(new tower.s2c.MonsterItem { monsterKindID = k, speed = 5, name = "monster" + k, liveTime = 6, holdTime = 300, minMulti = MultiOf(k), maxMulti = MultiOf(k) });
            s.Conn.Send(0x020101, config);
        }

        /// <summary>Each tick: waves for the levels being played, and the end of those out of time.</summary>
        partial void TowerTickPart(Room r)
        {
            foreach (Seat s in r.Seats.Where(x => x.Chair != 0xffff).ToList())
            {
                TowerRun run = RunOf(s);
                if (run == null || run.Over) continue;
                if (DateTime.Now >= run.Until) { FinishLevel(r, s, run, false); continue; }
                List<LiveMonster> list = MonstersOf(r, s.Table);
                // A new scene only once the last one's monsters have left (caught or out of time),
                // as the client clears the map for each.
                if (list.Count > 0) continue;
                List<int> free = Enumerable.Range(1, Holes).ToList();
                var wave = new tower.s2c.SwitchScene { sceneID = run.SceneID, maxLiveTime = 6 };
                for (int i = 0; i < Math.Min(3, free.Count); i++)
                {
                    int kind = Kinds[m_rand.Next(Kinds.Length)];
                    LiveMonster m = new LiveMonster { ID = m_nextMonsterID++, Kind = kind, Path = free[m_rand.Next(free.Count)], Multi = MultiOf(kind), Until = DateTime.Now.AddSeconds(6) };
                    free.Remove(m.Path);
                    list.Add(m);
                    wave.monsterList.Add(new tower.s2c.Monster { monsterKindID = m.Kind, monsterID = m.ID, pathID = m.Path });
                }
                if (wave.monsterList.Count > 0) s.Conn.Send(0x020104, wave);
            }
        }
    }
}
