// Stand-in for the game's servers: one TCP listener on 127.0.0.1 that frames and maps messages
// with the game's own classes (ByteBuffer, SocketData, Packet) and hands each to the handler
// its command id names in the dispatch table.
using System;
using System.ByteBuffer;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using com.raccoon.net;
using SysaRix.Codec;

namespace ElmeTia.Servers
{
    /// <summary>One client's connection to a listener.</summary>
    public class Conn
    {
        private readonly TcpClient m_client;
        private readonly NetworkStream m_stream;
        private readonly object m_sendLock = new object();
        public readonly Link Link;
        /// <summary>The player behind this connection, once logged in.</summary>
        public Player Player;
        /// <summary>Free per-link state (a room seat, say).</summary>
        public readonly Dictionary<string, object> Tags = new Dictionary<string, object>();
        public bool Closed { get; private set; }

        internal Conn(Link link, TcpClient client)
        {
            Link = link;
            m_client = client;
            m_stream = client.GetStream();
        }

        public void Send<T>(uint cmd, T msg) { SendRaw(cmd, msg == null ? new byte[0] : PBSerializer.NSerialize(msg)); }

        public void SendRaw(uint cmd, byte[] data)
        {
            if (Closed) return;
            ByteBuffer buf = new ByteBuffer();
            buf.PutByte((byte)(((data.Length + 4) >> 8) & 0xFF));
            buf.PutByte((byte)((data.Length + 4) & 0xFF));
            buf.PutByte(0);
            buf.PutByte((byte)(cmd >> 16 & 0xFF));
            buf.PutByte((byte)(cmd >> 8 & 0xFF));
            buf.PutByte((byte)(cmd & 0xFF));
            buf.PutByteArray(data);
            SocketData.encodeSkpNetSocketData(buf, 6 + data.Length);
            byte[] frame = buf.ToByteArray();
            Link.Log("->", cmd, data.Length);
            try { lock (m_sendLock) m_stream.Write(frame, 0, frame.Length); }
            catch (Exception) { Close(); }
        }

        public void Close()
        {
            if (Closed) return;
            Closed = true;
            try { m_client.Close(); } catch (Exception) { }
            Link.OnClosed(this);
        }

        internal void ReadLoop()
        {
            try
            {
                byte[] head = new byte[2];
                while (!Closed)
                {
                    if (!ReadAll(head, 2)) break;
                    int len = head[0] << 8 | head[1];
                    byte[] frame = new byte[len + 2];
                    frame[0] = head[0];
                    frame[1] = head[1];
                    if (!ReadAll(frame, len, 2)) break;
                    ByteBuffer buf = new ByteBuffer(frame);
                    if (!SocketData.decoderSkpNetSocketData(buf, frame.Length))
                    {
                        Console.WriteLine("[{0}] frame with a bad checksum dropped", Link.Name);
                        continue;
                    }
                    uint cmd = (uint)(buf.Get(3) << 16 | buf.Get(4) << 8 | buf.Get(5));
                    buf.Position = 6;
                    byte[] data = buf.PopByteArray();
                    Link.Log("<-", cmd, data.Length);
                    Link.Dispatch(this, cmd, data);
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            Close();
        }

        private bool ReadAll(byte[] buf, int count, int offset = 0)
        {
            int got = 0;
            while (got < count)
            {
                int n = m_stream.Read(buf, offset + got, count - got);
                if (n <= 0) return false;
                got += n;
            }
            return true;
        }
    }

    /// <summary>A listener with its dispatch table: command id to handler.</summary>
    public class Link
    {
        public readonly string Name;
        public readonly uint HeartCmd;
        public readonly Dictionary<uint, Action<Conn, byte[]>> Handlers = new Dictionary<uint, Action<Conn, byte[]>>();
        public readonly List<Conn> Conns = new List<Conn>();
        public event Action<Conn> Disconnected;
        private TcpListener m_listener;
        /// <summary>Whether heartbeats are printed.</summary>
        public static bool LogHeartbeats = true;
        public int Port { get; private set; }
        /// <summary>Serialises the handlers of all links: the state is shared.</summary>
        public static readonly object StateLock = new object();

        public Link(string name, uint heartCmd)
        {
            Name = name;
            HeartCmd = heartCmd;
        }

        public void On(uint cmd, Action<Conn, byte[]> handler) { Handlers[cmd] = handler; }

        public void Start(int port)
        {
            m_listener = new TcpListener(IPAddress.Loopback, port);
            m_listener.Start();
            Port = ((IPEndPoint)m_listener.LocalEndpoint).Port;
            Thread t = new Thread(AcceptLoop) { IsBackground = true, Name = Name };
            t.Start();
            Console.WriteLine("[{0}] listening on 127.0.0.1:{1}", Name, Port);
        }

        public void Stop()
        {
            try { m_listener?.Stop(); } catch (Exception) { }
            lock (Conns) foreach (Conn c in Conns.ToArray()) c.Close();
        }

        private void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    TcpClient client = m_listener.AcceptTcpClient();
                    client.NoDelay = true;
                    Conn c = new Conn(this, client);
                    lock (Conns) Conns.Add(c);
                    Thread t = new Thread(c.ReadLoop) { IsBackground = true, Name = Name + " conn" };
                    t.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        internal void OnClosed(Conn c)
        {
            lock (Conns) Conns.Remove(c);
            lock (StateLock) Disconnected?.Invoke(c);
        }

        /// <summary>Every command received, heartbeats aside, in order.</summary>
        public readonly List<uint> Received = new List<uint>();

        internal void Dispatch(Conn c, uint cmd, byte[] data)
        {
            if (cmd != HeartCmd) lock (Received) Received.Add(cmd);
            if (cmd == HeartCmd) { c.SendRaw(cmd, new byte[0]); return; }
            Action<Conn, byte[]> h;
            if (!Handlers.TryGetValue(cmd, out h))
            {
                Console.WriteLine("[{0}] no handler for 0x{1:x6}", Name, cmd);
                return;
            }
            try { lock (StateLock) h(c, data); }
            catch (Exception e) { Console.WriteLine("[{0}] handler 0x{1:x6} failed: {2}", Name, cmd, e); }
        }

        internal void Log(string dir, uint cmd, int len)
        {
            if (cmd == HeartCmd && !LogHeartbeats) return;
            Console.WriteLine("[{0}] {1} 0x{2:x6} ({3} bytes)", Name, dir, cmd, len);
        }
    }
}
