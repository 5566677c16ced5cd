// Stand-in for the game's servers: the HTTP endpoint on 127.0.0.1: resource files under /res/,
// and form posts (the Java side's /http) answered with what they carried.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ElmeTia.Servers
{
    public class Http
    {
        private readonly ServerHost m_host;
        private HttpListener m_listener;
        public int Port { get; private set; }

        public Http(ServerHost host) { m_host = host; }

        public void Start(int port)
        {
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Port = port;
            m_listener = new HttpListener();
            m_listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            m_listener.Start();
            new Thread(Loop) { IsBackground = true, Name = "http" }.Start();
            Console.WriteLine("[http] listening on 127.0.0.1:{0}", port);
        }

        public void Stop()
        {
            try { m_listener?.Stop(); } catch (Exception) { }
        }

        private void Loop()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = m_listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
            }
        }

        private void Serve(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath;
            Console.WriteLine("[http] <- {0} {1}", ctx.Request.HttpMethod, path);
            int status = 200;
            byte[] body;
            try
            {
                if (path.StartsWith("/res/")) body = ServeFile(path.Substring(5), out status);
                else if (ctx.Request.HttpMethod == "POST")
                {
                    string form;
                    using (StreamReader r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) form = r.ReadToEnd();
                    string reply;
                    lock (Link.StateLock) reply = m_host.OnPost(path, WebUtility.UrlDecode(form) == form ? form : form, out status);
                    body = Encoding.UTF8.GetBytes(reply);
                }
                else { status = 404; body = Encoding.UTF8.GetBytes("not found"); }
            }
            catch (Exception e) { status = 500; body = Encoding.UTF8.GetBytes(e.Message); }
            Console.WriteLine("[http] -> {0} ({1} bytes)", status, body.Length);
            ctx.Response.StatusCode = status;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.Close();
        }

        private byte[] ServeFile(string rel, out int status)
        {
            string root = Path.GetFullPath(m_host.Settings.ResDir);
            string file = Path.GetFullPath(Path.Combine(root, Uri.UnescapeDataString(rel)));
            if (!file.StartsWith(root) || !File.Exists(file)) { status = 404; return Encoding.UTF8.GetBytes("not found"); }
            status = 200;
            return File.ReadAllBytes(file);
        }
    }

    public partial class ServerHost
    {
        /// <summary>A form post: /http answers with the fields it got, "k=v&amp;k=v".</summary>
        internal string OnPost(string path, string form, out int status)
        {
            status = 200;
            var fields = form.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(kv => kv.Split(new[] { '=' }, 2))
                .Select(kv => WebUtility.UrlDecode(kv[0]) + "=" + (kv.Length > 1 ? WebUtility.UrlDecode(kv[1]) : ""));
            Console.WriteLine("[http] form {0}: {1}", path, string.Join("&", fields));
            lock (Posts) Posts.Add(path + "?" + string.Join("&", fields));
            if (PostHandlers.TryGetValue(path, out var h)) return h(form);
            if (path == "/http") return string.Join("&", fields);
            status = 404;
            return "not found";
        }

        /// <summary>Every form posted, as "path?k=v&amp;k=v".</summary>
        public readonly System.Collections.Generic.List<string> Posts = new System.Collections.Generic.List<string>();

        /// <summary>Form handlers by path (the pay order and the like add theirs).</summary>
        public readonly System.Collections.Generic.Dictionary<string, Func<string, string>> PostHandlers = new System.Collections.Generic.Dictionary<string, Func<string, string>>();
    }
}
