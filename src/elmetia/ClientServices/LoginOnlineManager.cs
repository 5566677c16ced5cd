/*
 * Wraps one NetManager connection to the login server and turns its socket-state and heartbeat
 * callbacks into three outward events: success, disconnect and timeout. Init builds the NetManager
 * from GlobalConfig and hooks its callbacks. After that, the owner must call Tick regularly so the
 * NetManager can do its work, and call Connect to start the connection. Send, SendWaitBack and the
 * listener methods pass protocol IDs and payloads to the NetManager, or log a warning when it is
 * missing. The manager also holds the main UserData, which Connect replaces with a fresh instance.
 */
using System;
using SysaRix;
using SysaRix.EG_Debuger;
using ElmeTia.CommonData;
using ElmeTia.ConfigData;
using UnityEngine;

namespace ElmeTia.ClientServices
{
    public class LoginOnlineManager : Singleton<LoginOnlineManager>
    {
        //连接成功消息
        public EGMessageEvent OnConnectSuccessEvent = new EGMessageEvent();
        //断开连接消息
        public EGMessageEvent OnDisConnectEvent = new EGMessageEvent();
        //连接超时消息
        public EGMessageEvent OnConnectTimeOutEvent = new EGMessageEvent();

        /// <summary>
        /// Null until Connect or SetMainUserData assigns it.
        /// </summary>
        private UserData m_mainUserData;//用户人物

        private NetManager m_netManager;//网络管理

        public UserData MainUserData
        {
            get { return m_mainUserData; }
        }

        public void Init()
        {
            // Detaches and closes any previous NetManager before the new one replaces it, so old
            // callbacks stop reaching this manager; it also drops every subscriber of the three
            // events, so listeners must subscribe after Init.
            Clear();
            m_netManager = new NetManager();
            m_netManager.Init(GlobalConfig.GetLoginServerIP(), GlobalConfig.LoginServerPort, GlobalConfig.IsDomain(), 0,
                              0, "$Login");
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

        public void SetMainUserData(UserData ud)
        {
            m_mainUserData = ud;
        }

        public void Connect()
        {
            // Any UserData given earlier through SetMainUserData is replaced here; Init must have
            // run first, because m_netManager is used without a null check.
            m_mainUserData = new UserData(); //主角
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
                // Initialises lazily, only when no NetManager exists yet; Init also clears the
                // event subscribers.
                Init();
            }
            return m_netManager.ConnectState;
        }

        public void SendWaitBack(uint sendProtocolID, byte[] bytes, uint rsqProtocolID, Action<byte[]> onMsg, Action onFail, float netTimeOut)
        {
            // The response listener is registered before the request goes out, so it is already in
            // place when the reply comes back.
            AddProtoLisenter(rsqProtocolID, onMsg, onFail, netTimeOut);
            Send(sendProtocolID, bytes);
        }

        public void Send(uint sendProtocolID, byte[] bytes)
        {
            // Sends only in the Connecting state, which OnConnectStateChange reports as a
            // successful connection; in any other state the message is dropped with a warning.
            // Format "x6" prints the ID as six lowercase hex digits, e.g. 0x1A2B becomes 001a2b.
            if (m_netManager != null&&m_netManager.ConnectState == NetManager.ConnectType.Connecting)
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
            if (m_netManager != null)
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
            // States other than these three raise no event.
            if (NetManager.ConnectType.Connecting == state)
            {
                OnConnectSuccessEvent.Invoke();
            }
            else if (NetManager.ConnectType.DisConnect == state)
            {
                OnDisConnectEvent.Invoke();
            }
            else if (NetManager.ConnectType.TimeOut == state)//连接超时
            {
                OnConnectTimeOutEvent.Invoke();
            }
        }

        /// <summary>
        /// 服务器断开连接
        /// </summary>
        private void OnDisConnectServer()
        {
            // A heartbeat timeout is reported through the same event as a socket disconnect, so
            // subscribers cannot tell the two apart.
            OnDisConnectEvent.Invoke();
        }
    }

}
