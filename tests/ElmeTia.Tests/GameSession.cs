using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Loader;
using ElmeTia.Servers;

namespace ElmeTia.Tests
{
    /// <summary>
    /// One start of the program, as the host does it, in a load context of its own (so each
    /// start has fresh statics, as a new process would), against a servers stand-in that runs
    /// in-process on free loopback ports. The test drives it with the player's typed commands.
    /// </summary>
    public sealed class GameSession : IDisposable
    {
        private readonly AssemblyLoadContext m_alc;
        private readonly object m_driver;
        private readonly MethodInfo m_run, m_frame, m_wait;
        public readonly ServerHost Servers;
        public readonly string Dir;
        private readonly bool m_ownsServers;
        private readonly StringWriter m_log = new StringWriter();

        /// <summary>What the program logged so far.</summary>
        public string Log { get { lock (m_log) return m_log.ToString(); } }

        private sealed class Context : AssemblyLoadContext
        {
            private readonly string m_dir = AppContext.BaseDirectory;
            public Context() : base(isCollectible: false) { }
            protected override Assembly Load(AssemblyName name)
            {
                string file = Path.Combine(m_dir, name.Name + ".dll");
                // The game's own assemblies load afresh; the framework's are shared.
                return File.Exists(file) && !name.Name.StartsWith("System.") && !name.Name.StartsWith("Microsoft.") && name.Name != "xunit"
                    ? LoadFromAssemblyPath(file) : null;
            }
            protected override IntPtr LoadUnmanagedDll(string name)
            {
                string rid = RuntimeInformation.ProcessArchitecture == Architecture.Arm64 ? "linux-arm64" : "linux-x64";
                foreach (string file in new[] { name, "lib" + name + ".so", name + ".so" })
                {
                    string path = Path.Combine(m_dir, "runtimes", rid, "native", file);
                    if (File.Exists(path)) return LoadUnmanagedDllFromPath(path);
                }
                return IntPtr.Zero;
            }
        }

        public static ServerHost StartServers(Action<ServerSettings> configure = null)
        {
            ServerSettings s = new ServerSettings { PlatformPort = 0, LoginPort = 0, GamePortBase = 0, HttpPort = 0 };
            configure?.Invoke(s);
            ServerHost host = new ServerHost(s);
            host.Start();
            return host;
        }

        /// <summary>Boots the program; with no servers given it starts its own. A folder given is reused (a new start of the same install).</summary>
        public GameSession(ServerHost servers = null, string dir = null, bool platformUp = true, string deviceId = "elmetia-device-0001")
        {
            m_ownsServers = servers == null;
            Servers = servers ?? StartServers();
            Dir = dir ?? Path.Combine(Path.GetTempPath(), "elmetia-test-" + Guid.NewGuid().ToString("N"));
            m_alc = new Context();
            Assembly host = m_alc.LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, "Host.dll"));
            Assembly unity = m_alc.LoadFromAssemblyName(new AssemblyName("UnityEngine"));
            if (Environment.GetEnvironmentVariable("ELMETIA_TEST_LOG") == null) unity.GetType("UnityEngine.Debug").GetField("Out").SetValue(null, m_log);
            Type boot = host.GetType("ElmeTia.Host.Boot");
            boot.GetMethod("Configure").Invoke(null, new object[]
            {
                new Dictionary<string, string>
                {
                    { "platform", (platformUp ? Servers.Platform.Port : FreePort()).ToString() },
                    { "login", Servers.Login.Port.ToString() },
                    { "http", Servers.HttpPort.ToString() },
                    { "persistent", Path.Combine(Dir, "persistent") },
                    { "streaming", Path.Combine(Dir, "StreamingAssets") },
                    { "device-id", deviceId },
                },
            });
            Type driverType = host.GetType("ElmeTia.Host.Driver");
            m_driver = Activator.CreateInstance(driverType);
            driverType.GetField("RealTime").SetValue(m_driver, false);
            m_run = driverType.GetMethod("Run");
            m_frame = driverType.GetMethod("Frame");
            m_wait = driverType.GetMethod("Wait");
            boot.GetMethod("Scene").Invoke(null, null);
        }

        private static int FreePort()
        {
            var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>Sets a static field of the program's (a test's own hook, such as the billing stand-in's).</summary>
        public void SetStatic(string type, string field, object value) { StaticField(type, field).SetValue(null, value); }

        public object GetStatic(string type, string field) { return StaticField(type, field).GetValue(null); }

        private FieldInfo StaticField(string type, string field)
        {
            foreach (Assembly a in m_alc.Assemblies)
            {
                Type t = a.GetType(type);
                if (t != null) return t.GetField(field);
            }
            throw new ArgumentException("no type " + type);
        }

        /// <summary>A typed command, as the player types it; returns what the program prints.</summary>
        public string Do(string command) { return (string)m_run.Invoke(m_driver, new object[] { command }); }

        public string Show() { return Do("show"); }

        /// <summary>Runs a Lua chunk in the program's Lua (what the game's own Lua scripts do).</summary>
        public void Lua(string chunk)
        {
            foreach (Assembly a in m_alc.Assemblies)
            {
                Type t = a.GetType("XLuaWay.XLuaManager");
                if (t == null) continue;
                object lua = t.GetProperty("Instance").GetValue(null);
                t.GetMethod("SafeDoString").Invoke(lua, new object[] { chunk });
                return;
            }
        }

        /// <summary>Runs frames until the condition holds, at most the real seconds given; true if it held.</summary>
        public bool Until(Func<bool> cond, float seconds = 20f)
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (clock.Elapsed.TotalSeconds < seconds)
            {
                if (cond()) return true;
                m_frame.Invoke(m_driver, null);
                // Frames run faster than real time; the sockets' threads get a moment each.
                System.Threading.Thread.Sleep(3);
            }
            return cond();
        }

        public bool UntilShown(string text, float seconds = 20f) { return Until(() => Show().Contains(text), seconds); }

        public void Wait(float seconds) { m_wait.Invoke(m_driver, new object[] { seconds }); }

        /// <summary>From the start to the home page: the agreement ticked, the guest button pressed.</summary>
        public void LoginAsGuest()
        {
            if (!UntilShown("Btn_GuestLogin")) throw new Exception("no login page:\n" + Show());
            Do("toggle ToggleRead on");
            Do("click Btn_GuestLogin");
            if (!UntilShown("[UIHomePage]")) throw new Exception("no home page:\n" + Show());
        }

        public void Dispose()
        {
            try { Do("quit"); } catch (Exception) { }
            if (m_ownsServers) Servers.Stop();
        }
    }
}
