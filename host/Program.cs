using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;

namespace ElmeTia.Host
{
    /// <summary>
    /// The start: builds the boot scene, runs frames in real time and reads the player's typed
    /// commands from standard input (a file of them can be piped in).
    /// Arguments: --platform-port N, --login-port N, --http-port N (the servers stand-in's),
    /// --persistent DIR, --streaming DIR (the app's folders), --device-id ID (the guest's device).
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var settings = new System.Collections.Generic.Dictionary<string, string>();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i].StartsWith("--")) settings[args[i].Substring(2).Replace("-port", "")] = args[i + 1];
            }
            Boot.Configure(settings);
            Driver driver = new Driver();
            BlockingCollection<string> lines = new BlockingCollection<string>();
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null) lines.Add(line);
                lines.CompleteAdding();
            }) { IsBackground = true }.Start();

            Boot.Scene();
            Console.WriteLine("host: started; commands: show, click <path|name>, type <path> <text>, toggle <path> on|off, tap <name>, android <method> <arg>, close <window>, wait <s>, quit");
            while (driver.Running)
            {
                driver.Frame();
                if (lines.TryTake(out string line))
                {
                    Console.WriteLine("> " + line);
                    string output = driver.Run(line);
                    if (output.Length > 0) Console.WriteLine(output);
                    driver.Wait(0.2f);
                }
                else if (lines.IsCompleted)
                {
                    break;
                }
            }
            Engine.Broadcast("OnApplicationQuit");
            return 0;
        }
    }
}
