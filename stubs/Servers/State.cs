// Stand-in for the game's servers: the small in-memory state every reply is computed from.
using System.Collections.Generic;
using System.Linq;

namespace ElmeTia.Servers
{
    public partial class Player
    {
        public int UserID;
        public long GameID;
        public string Session;
        public string MachineID;
        public string NickName;
        public int FaceID;
        public int Gender;
        public long Score;
        public long Present;
        public long Insure;
        public int MemberOrder;
        public int Renames;
        public string Phone = "";
        /// <summary>Bag: item id to count.</summary>
        public readonly Dictionary<int, int> Items = new Dictionary<int, int>();
        /// <summary>Whether the player sits in a game room now.</summary>
        public bool InGame;
        /// <summary>The login link the player is on now.</summary>
        public Conn LoginConn;
    }

    public class State
    {
        public readonly List<Player> Players = new List<Player>();
        private int m_nextUserID = 1000;

        /// <summary>Coins a new player starts with.</summary>
        public long StartScore = 20000;
        public long StartPresent = 500;
        /// <summary>What a rename after the first costs.</summary>
        public long RenameCost = 1000;

        /// <summary>The player of this session and machine; a new one when there is none.</summary>
        public Player PlayerFor(string session, string machineID)
        {
            Player p = Players.FirstOrDefault(x => x.Session == session && x.MachineID == machineID);
            if (p != null) return p;
            int id = ++m_nextUserID;
            p = new Player
            {
                UserID = id,
                GameID = 100000 + id,
                Session = session,
                MachineID = machineID,
                NickName = "游客" + id,
                FaceID = 1,
                Score = StartScore,
                Present = StartPresent,
            };
            Players.Add(p);
            NewPlayer?.Invoke(p);
            return p;
        }

        /// <summary>Called for each new player (mails, farm and the like hook here).</summary>
        public event System.Action<Player> NewPlayer;

        public Player ByGameID(long gameID) { return Players.FirstOrDefault(p => p.GameID == gameID); }
    }
}
