/*
 * Wraps one NetManager connection to the game server and exposes it as a singleton. Init tears
 * down any previous connection, builds a new NetManager and subscribes to its connection-state
 * changes, which are turned into three public events. Tick must be called regularly to drive the
 * NetManager. Sending and response listeners are forwarded to it, and if Init has not run they
 * only log a warning. SendWaitBack registers the reply handler before sending the request. Init
 * clears all three events, so listeners must subscribe after Init, not before.
 */
using System;
using SysaRix;

namespace ElmeTia.ClientServices
{
    public class GameServerOnlineManager : Singleton<GameServerOnlineManager>
    {
        private NetManager m_netManager;

        public void Init(string ip, int port, bool isDomain)
        {
            // Calling Clear first closes and unhooks any earlier connection, so repeated Init
            // calls never leave two managers reporting state.
            Clear();
            m_netManager = new NetManager();
            // The two buffer sizes are each 1024 * 64 = 65536 bytes.
            m_netManager.Init(ip, port, isDomain, 1024 * 64, 1024 * 64, "$GameServer");
            m_netManager.OnSocketConnectChangeEvent.AddListener(OnConnectStateChange);
        }

        public void Clear()
        {
            // Clearing the events here also removes subscribers added by callers, and Init runs
            // this too.
            OnConnectSuccessEvent.Clear();
            OnDisConnectEvent.Clear();
            OnConnectTimeOutEvent.Clear();
            if (m_netManager != null)
            {
                m_netManager.OnSocketConnectChangeEvent.RemoveListener(OnConnectStateChange);
                m_netManager.Close();
            }
        }

        public void Tick()
        {
            if (m_netManager != null)
            {
                m_netManager.Tick();
            }
        }

        public void Connect()
        {
            // Connect and CloseConnect need Init to have run, because they use m_netManager
            // without a null check.
            m_netManager.Connect();
        }

        public void CloseConnect()
        {
            m_netManager.Close();
        }

        public NetManager.ConnectType GetConnectState()
        {
            if (m_netManager == null)
            {
                // Before Init there is no manager, so the state is reported as UnConnect.
                return NetManager.ConnectType.UnConnect;
            }
            return m_netManager.ConnectState;
        }

        public void SendWaitBack(UInt32 sendProtocolID, byte[] bytes, UInt32 rsqProtocolID, Action<byte[]> onMsg, Action onFail, float netTimeOut)
        {
            // The reply listener is added before the request goes out, so the handler is already
            // in place when the response arrives.
            AddProtoLisenter(rsqProtocolID, onMsg, onFail, netTimeOut);
            Send(sendProtocolID, bytes);
        }

        public void Send(UInt32 sendProtocolID, byte[] bytes)
        {
            if (m_netManager != null)
            {
                m_netManager.Send(sendProtocolID, bytes);
            }
            else
            {
                // "x6" prints the protocol ID as six hex digits; for example, 0x1A becomes
                // "00001a".
                SysaRix.EG_Debuger.DebugHelper.LogWarning("XXX, Send Fail, NetManager is null, {0}", sendProtocolID.ToString("x6"));
            }
        }

        public void AddProtoLisenter(UInt32 rsqProtocolID, Action<byte[]> onMsg, Action onFail, float netTimeOut, bool isAutoRemove = true)
        {
            if (m_netManager != null)
            {
                m_netManager.AddProtoLisenter(rsqProtocolID, onMsg, onFail, netTimeOut, isAutoRemove);
            }
            else
            {
                SysaRix.EG_Debuger.DebugHelper.LogWarning("XXX, AddProtoLisenter, NetManager is null, {0}", rsqProtocolID.ToString("x6"));
            }
        }

        public void RemoveProtoLisenter(UInt32 rsqProtocolID)
        {
            if (m_netManager != null)
            {
                m_netManager.RemoveProtoLisenter(rsqProtocolID);
            }
            else
            {
                SysaRix.EG_Debuger.DebugHelper.LogWarning("XXX, RemoveProtoLisenter, NetManager is null, {0}", rsqProtocolID.ToString("x6"));
            }
        }

        public EGMessageEvent OnConnectSuccessEvent = new EGMessageEvent();
        public EGMessageEvent OnDisConnectEvent = new EGMessageEvent();
        public EGMessageEvent OnConnectTimeOutEvent = new EGMessageEvent();

        /// <summary>
        /// The Connecting state raises OnConnectSuccessEvent, UnConnect raises OnDisConnectEvent
        /// and TimeOut raises OnConnectTimeOutEvent; other states raise nothing.
        /// </summary>
        private void OnConnectStateChange(NetManager.ConnectType state)
        {
            if (state == NetManager.ConnectType.Connecting)
            {
                OnConnectSuccessEvent.Invoke();
            }
            else if (state == NetManager.ConnectType.UnConnect)
            {
                OnDisConnectEvent.Invoke();
            }
            else if (state == NetManager.ConnectType.TimeOut)
            {
                OnConnectTimeOutEvent.Invoke();
            }
        }
    }
}
