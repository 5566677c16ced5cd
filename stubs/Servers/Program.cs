// Stand-in for the game's servers: the console program. Arguments set the ports and the folder
// of resource files; typed commands act as the servers would on their own.
using System;

namespace ElmeTia.Servers
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            ServerSettings s = new ServerSettings();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                string v = args[i + 1];
                switch (args[i])
                {
                    case "--platform-port": s.PlatformPort = int.Parse(v); break;
                    case "--login-port": s.LoginPort = int.Parse(v); break;
                    case "--game-port-base": s.GamePortBase = int.Parse(v); break;
                    case "--http-port": s.HttpPort = int.Parse(v); break;
                    case "--res-dir": s.ResDir = v; break;
                    case "--res-version": s.ResVersion = v; break;
                    case "--version-status": s.VersionStatus = v; break;
                    case "--log-heartbeats": Link.LogHeartbeats = v == "true"; break;
                }
            }
            ServerHost host = new ServerHost(s);
            host.Start();
            Console.WriteLine("servers stand-in ready; commands: " + string.Join(", ", host.Commands.Keys) + ", quit");
            string line;
            // Without a console (standard input closed) it serves until it is stopped.
            while ((line = Console.ReadLine() ?? WaitForever()) != null)
            {
                line = line.Trim();
                if (line == "quit") break;
                if (line.Length > 0)
                {
                    lock (Link.StateLock) Console.WriteLine(host.Command(line));
                }
            }
            host.Stop();
        }

        private static string WaitForever()
        {
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            return null;
        }
    }

    public partial class ServerHost
    {
        /// <summary>A typed console command; each job adds its own.</summary>
        public string Command(string line)
        {
            string[] parts = line.Split(new[] { ' ' }, 2);
            if (Commands.TryGetValue(parts[0], out var cmd)) return cmd(parts.Length > 1 ? parts[1] : "");
            return "unknown command: " + parts[0] + " (known: " + string.Join(", ", Commands.Keys) + ")";
        }

        public readonly System.Collections.Generic.Dictionary<string, Func<string, string>> Commands = new System.Collections.Generic.Dictionary<string, Func<string, string>>();
    }
}
