/*
 * Keeps the platform-server connection: one NetManager built from GlobalConfig, whose
 * connection-state and heartbeat callbacks are forwarded as success, disconnect and timeout
 * events. It also holds a session ID string for callers. Init resets the session ID, tears down
 * any previous NetManager and creates a new one. After that, Tick must be called regularly and
 * Connect must be called to start the connection. Send, SendWaitBack and the listener methods pass
 * protocol traffic to the NetManager, or log a warning when it is missing.
 */
using System;
using SysaRix;
using SysaRix.EG_Debuger;
using ElmeTia.ConfigData;
using UnityEngine;

namespace ElmeTia.ClientServices
{
    /// <summary>
    /// 平台服务器在线
    /// </summary>
    public class PlatformServerOnlineManager : Singleton<PlatformServerOnlineManager>
    {
		//连接成功消息
		public EGMessageEvent OnConnectSuccessEvent = new EGMessageEvent();
		//断开连接消息
		public EGMessageEvent OnDisConnectEvent = new EGMessageEvent();
        //连接超时消息
        public EGMessageEvent OnConnectTimeOutEvent = new EGMessageEvent();

        private NetManager m_netManager;//网络管理

		/// <summary>
		/// Empty until SetSessionID stores a value; every Init clears it again.
		/// </summary>
		private string m_sessionID = "";

		public string SessionID { get { return m_sessionID; } }

		/// <summary>
		/// 初始化
		/// </summary>
		public void Init()
        {
			m_sessionID = "";
			// Runs after the session reset and before the new NetManager is created, so the old
			// instance is detached and closed first; event subscribers are dropped and must
			// subscribe again after Init.
			Clear();
            m_netManager = new NetManager();
            m_netManager.Init(GlobalConfig.GetLoginServerIP(), GlobalConfig.PlatformServerPort, GlobalConfig.IsDomain(), 196608,
                              196608, "$PlatformServer");
            m_netManager.OnSocketConnectChangeEvent.AddListener(OnConnectStateChange);
			m_netManager.OnHeartBeatTimeOutEvent.AddListener(OnDisConnectServer);
        }
        
        public void Clear()
        {
            OnConnectSuccessEvent.Clear();
            OnDisConnectEvent.Clear();
            OnConnectTimeOutEvent.Clear();
            if (m_netManager != null)
            {
				m_netManager.OnHeartBeatTimeOutEvent.RemoveListener(OnDisConnectServer);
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
            // Needs Init to have run, since m_netManager is used here without a null check.
            m_netManager.Connect();
        }
        public void CloseConnect()
        {
			// Same teardown as Clear: subscribers are removed and the NetManager is detached and
			// closed, so callers must re-add their event listeners before reconnecting. The
			// NetManager reference itself is kept, so Tick still reaches it.
			OnConnectSuccessEvent.Clear();
			OnDisConnectEvent.Clear();
			OnConnectTimeOutEvent.Clear();
			if (m_netManager != null)
			{
				m_netManager.OnHeartBeatTimeOutEvent.RemoveListener(OnDisConnectServer);
				m_netManager.OnSocketConnectChangeEvent.RemoveListener(OnConnectStateChange);
				m_netManager.Close();
			}
		}

        public NetManager.ConnectType GetConnectState()
        {
			if (m_netManager == null)
			{
				// Runs only when no NetManager exists yet, so calling this before Init builds the
				// connection and resets the session ID and event subscribers.
				Init();
			}

			return m_netManager.ConnectState;
        }

		public bool IsSessionIDEmpty()
		{
			// True for both null and "", so SetSessionID(null) also counts as empty.
			return string.IsNullOrEmpty(m_sessionID);
		}
		public void SetSessionID(string sessionID)
		{
			m_sessionID = sessionID;
		}

		public void SendWaitBack(uint sendProtocolID, byte[] bytes, uint rsqProtocolID, Action<byte[]> onMsg, Action onFail, float netTimeOut)
        {
            AddProtoLisenter(rsqProtocolID, onMsg, onFail, netTimeOut);
            Send(sendProtocolID, bytes);
        }

        public void Send(uint sendProtocolID, byte[] bytes)
        {
            // Unlike LoginOnlineManager.Send, no connection-state check is made here; only a
            // missing NetManager blocks the send.
            if(m_netManager != null)
                m_netManager.Send(sendProtocolID, bytes);
            else
                DebugHelper.LogWarning("XXX, Send Fail, NetManager is null, {0}", sendProtocolID.ToString("x6"));
        }

        public void AddProtoLisenter(uint rsqProtocolID, Action<byte[]> onMsg, Action onFail, float netTimeOut, bool isAutoRemove = true)
        {
            if (m_netManager != null)
                m_netManager.AddProtoLisenter(rsqProtocolID, onMsg, onFail, netTimeOut, isAutoRemove);
            else
                DebugHelper.LogWarning("XXX, AddProtoLisenter, NetManager is null, {0}", rsqProtocolID.ToString("x6"));
        }

        public void RemoveProtoLisenter(uint rsqProtocolID)
        {
            if(m_netManager != null)
                m_netManager.RemoveProtoLisenter(rsqProtocolID);
            else
                DebugHelper.LogWarning("XXX, RemoveProtoLisenter, NetManager is null, {0}", rsqProtocolID.ToString("x6"));
        }

        /// <summary>
        /// 网络（连接）状态变化
        /// </summary>
        /// <param name="state"></param>
        private void OnConnectStateChange(NetManager.ConnectType state)
        {
             // Connecting is treated as a successful connection; states other than these three
             // raise no event.
             if(NetManager.ConnectType.Connecting == state)
            {
                OnConnectSuccessEvent.Invoke();
            }
            else if (NetManager.ConnectType.DisConnect == state)
            {
				OnDisConnectEvent.Invoke();
			}
            else if(NetManager.ConnectType.TimeOut == state) //连接超时
            {
				OnConnectTimeOutEvent.Invoke();
			}
        }

		/// <summary>
		/// 服务器断开连接
		/// </summary>
		private void OnDisConnectServer()
		{
			// A heartbeat timeout shares the disconnect event with socket disconnects, so
			// subscribers see both the same way.
			OnDisConnectEvent.Invoke();
		}

	}
}
