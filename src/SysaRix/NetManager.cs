/*
 * Keeps one server link: the socket's callbacks, which run on its own threads, only put connection
 * changes and messages into two locked queues, and they drop anything from a socket that is no
 * longer the current one. Tick, on the main thread, first applies the queued changes, then hands
 * the queued messages to their listeners, then expires listeners whose time is up, and last checks
 * whether the live socket has died. Init must run before Connect, because Connect builds its
 * socket from the values Init stores.
 */
using System;
using System.Collections.Generic;
using com.raccoon.net;
using Com.Raccoon.Lib.Game;
using SysaRix.EG_Debuger;

namespace SysaRix
{
    /// <summary>
    /// One server link around a NetSocket. The socket reports on its own threads; Tick, called
    /// each frame, hands the received messages and connection changes to the main thread, runs
    /// the listeners' timeouts and reports a dead heartbeat once. One listener per command id.
    /// </summary>
    public class NetManager : ISocketLisitner
    {
        /// <summary>
        /// Closed, UnConnect, DisConnect and DisConnected are one state: no link, ready to
        /// connect. A dropped link is reported with it; a failed connect with TimeOut.
        /// </summary>
        public enum ConnectType
        {
            /// <summary>
            /// These four names share the value 0, so comparisons can't tell them apart, and
            /// ToString on any of them may print any one of the four names.
            /// </summary>
            UnConnect = 0,
            Closed = 0,
            DisConnect = 0,
            DisConnected = 0,
            TryConnecting = 1,
            Connecting = 2,
            TimeOut = 3,
        }

        private class ProtoListener
        {
            public Action<byte[]> OnMsg;
            public Action OnFail;
            public float TimeOut;
            public bool IsAutoRemove;
            /// <summary>
            /// This is the time the listener was added; it is not refreshed when a message arrives,
            /// so a listener that is kept and has a timeout still expires that long after it was
            /// added.
            /// </summary>
            public DateTime Since;
        }

        public EGMessageEvent<ConnectType> OnSocketConnectChangeEvent = new EGMessageEvent<ConnectType>();
        public EGMessageEvent OnHeartBeatTimeOutEvent = new EGMessageEvent();

        private ServerInfo m_serverInfo;
        private int m_heartSendCmd;
        private int m_heartRecCmd;
        private string m_desc;
        private NetSocket m_socket;
        /// <summary>
        /// Only the main thread writes this (Connect, Close, Tick); the socket's threads touch only
        /// the queues.
        /// </summary>
        private ConnectType m_state = ConnectType.Closed;
        /// <summary>
        /// This keeps a dead heartbeat to one report per connection; Connect clears it.
        /// </summary>
        private bool m_heartDeadReported;

        /// <summary>
        /// This lock guards only the two queues; the listener table is used on the main thread
        /// alone.
        /// </summary>
        private readonly object m_lock = new object();
        private readonly Queue<KeyValuePair<uint, byte[]>> m_received = new Queue<KeyValuePair<uint, byte[]>>();
        private readonly Queue<ConnectType> m_changes = new Queue<ConnectType>();
        private readonly Dictionary<uint, ProtoListener> m_listeners = new Dictionary<uint, ProtoListener>();

        public ConnectType ConnectState
        {
            get { return m_state; }
        }

        public void Init(string host, int port, bool isDomain, int heartSendCmd, int heartRecCmd, string desc)
        {
            m_serverInfo = new ServerInfo { host = host, port = port, isDomain = isDomain };
            m_heartSendCmd = heartSendCmd;
            m_heartRecCmd = heartRecCmd;
            m_desc = desc;
        }

        /// <summary>Connects with a new socket each time; a closed socket can't be reused.</summary>
        public void Connect()
        {
            // The old socket is unregistered first, and the queues are cleared so that changes or
            // messages from it that no Tick has handled yet are not applied to the new link.
            CloseSocket();
            lock (m_lock)
            {
                m_received.Clear();
                m_changes.Clear();
            }
            // The state stays TryConnecting until a Tick takes the Connecting change from the
            // queue.
            m_state = ConnectType.TryConnecting;
            m_heartDeadReported = false;
            m_socket = new NetSocket(m_serverInfo, m_heartSendCmd, m_desc);
            // The socket is registered before startConnect, so a fast success or timeout callback
            // still finds this listener.
            m_socket.Regiester(this);
            DebugHelper.Log("NetManager Connect {0}", m_socket.GetSimpleDesc());
            m_socket.startConnect();
        }

        /// <summary>Closes the link; no change event is raised for a close asked for.</summary>
        public void Close()
        {
            CloseSocket();
            m_state = ConnectType.Closed;
            lock (m_lock)
            {
                m_received.Clear();
                m_changes.Clear();
            }
        }

        private void CloseSocket()
        {
            if (null == m_socket) return;
            NetSocket socket = m_socket;
            // m_socket is cleared before UnRegiester and Closed, so any callback the closing
            // socket still raises fails the socket check and is dropped.
            m_socket = null;
            socket.UnRegiester();
            socket.Closed();
        }

        public void Send(uint protoId, byte[] data)
        {
            // Sending works only in the Connecting state; a send made while TryConnecting is
            // logged and lost, not queued.
            if (null == m_socket || ConnectType.Connecting != m_state)
            {
                DebugHelper.LogWarning("NetManager Send, not connected: {0}", protoId.ToString("x6"));
                return;
            }
            data = data ?? new byte[0];
            m_socket.SendMessage((int)protoId, data, data.Length);
        }

        /// <summary>
        /// Listens for a command; a second add for the same id replaces the first. A listener set
        /// to auto-remove is dropped when its first message comes. A timeout in seconds calls
        /// onFail and drops the listener; a negative timeout never runs out.
        /// </summary>
        public void AddProtoLisenter(uint rsqId, Action<byte[]> onMsg, Action onFail, float timeOut, bool isAutoRemove)
        {
            // Replacing a listener also restarts its timeout from now.
            m_listeners[rsqId] = new ProtoListener
            {
                OnMsg = onMsg,
                OnFail = onFail,
                TimeOut = timeOut,
                IsAutoRemove = isAutoRemove,
                Since = DateTime.Now,
            };
        }

        public void RemoveProtoLisenter(uint rsqId)
        {
            m_listeners.Remove(rsqId);
        }

        public void Tick()
        {
            while (true)
            {
                ConnectType change;
                lock (m_lock)
                {
                    if (m_changes.Count == 0) break;
                    change = m_changes.Dequeue();
                }
                // TimeOut is passed to the handlers as it came, but the stored state becomes
                // Closed (0), meaning no link. For example, a link that connects and then drops
                // queues [Connecting, DisConnect], and a single Tick raises both events in that
                // order and ends in Closed.
                m_state = change == ConnectType.TimeOut ? ConnectType.Closed : change;
                OnSocketConnectChangeEvent.Invoke(change);
            }

            while (true)
            {
                KeyValuePair<uint, byte[]> msg;
                lock (m_lock)
                {
                    if (m_received.Count == 0) break;
                    msg = m_received.Dequeue();
                }
                // Changes are applied before messages, so a handler already sees the new state.
                Dispatch(msg.Key, msg.Value);
            }

            if (m_listeners.Count > 0)
            {
                List<uint> expired = null;
                foreach (KeyValuePair<uint, ProtoListener> kv in m_listeners)
                {
                    // A timeout of 0 expires on the first Tick unless that same Tick delivered an
                    // auto-remove message. With a timeout of 5, a listener added at t=0 is failed
                    // by the first Tick at or after t=5.
                    if (kv.Value.TimeOut >= 0 && (DateTime.Now - kv.Value.Since).TotalSeconds >= kv.Value.TimeOut)
                    {
                        (expired ?? (expired = new List<uint>())).Add(kv.Key);
                    }
                }
                if (null != expired)
                {
                    // Expired ids are collected first and removed afterwards, because removing
                    // entries while the dictionary is being enumerated throws.
                    foreach (uint id in expired)
                    {
                        ProtoListener l = m_listeners[id];
                        m_listeners.Remove(id);
                        DebugHelper.LogWarning("NetManager, no reply in time: {0}", id.ToString("x6"));
                        // OnFail runs after the removal, so it can add a new listener for the same
                        // id.
                        l.OnFail?.Invoke();
                    }
                }
            }

            // SocketConnected going false counts as a dead heartbeat. Closing the socket
            // unregisters it, so no DisConnect change from that socket follows this event.
            if (ConnectType.Connecting == m_state && null != m_socket && !m_heartDeadReported && !m_socket.SocketConnected())
            {
                m_heartDeadReported = true;
                DebugHelper.LogWarning("NetManager, heartbeat dead: {0}", m_desc);
                CloseSocket();
                m_state = ConnectType.Closed;
                OnHeartBeatTimeOutEvent.Invoke();
            }
        }

        private void Dispatch(uint cmd, byte[] data)
        {
            ProtoListener l;
            if (!m_listeners.TryGetValue(cmd, out l))
            {
                DebugHelper.LogWarning("NetManager, no listener for {0}", cmd.ToString("x6"));
                return;
            }
            // Removal comes before the call, so the handler can add the listener again for its
            // next reply.
            if (l.IsAutoRemove)
            {
                m_listeners.Remove(cmd);
            }
            l.OnMsg?.Invoke(data);
        }

        // ISocketLisitner: called on the socket's threads.

        public void OnSocketConnectSuccess(NetSocket socket)
        {
            Enqueue(socket, ConnectType.Connecting);
        }

        public void OnSocketConnectTimout(NetSocket socket)
        {
            Enqueue(socket, ConnectType.TimeOut);
        }

        public void OnSocketDisConnect(NetSocket socket)
        {
            Enqueue(socket, ConnectType.DisConnect);
        }

        public void didReceiveMessage(NetSocket socket, uint mainCmd, ushort subCmd, byte cmd, byte[] data, int len)
        {
            // Messages from a socket that has been replaced are ignored.
            if (socket != m_socket) return;
            // The three parts are joined by bitwise OR; for example, mainCmd 0x010000, subCmd
            // 0x0200 and cmd 0x03 give 0x010203, the form that listener ids and the x6 logs use.
            uint id = mainCmd | subCmd | cmd;
            if (NetSocket.IsLogHeartRec && id == (uint)m_heartRecCmd)
            {
                DebugHelper.Log("NetManager heartbeat back {0}", m_desc);
            }
            lock (m_lock)
            {
                // Heartbeat replies are queued too and are dispatched like any other message.
                m_received.Enqueue(new KeyValuePair<uint, byte[]>(id, data));
            }
        }

        private void Enqueue(NetSocket socket, ConnectType change)
        {
            if (socket != m_socket) return;
            lock (m_lock)
            {
                m_changes.Enqueue(change);
            }
        }
    }
}
