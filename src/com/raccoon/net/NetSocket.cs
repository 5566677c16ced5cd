using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ByteBuffer;
using System.Net;
using System.Threading;
using System.Timers;
using System.Net.Sockets;
using UnityEngine;
using System.Text.RegularExpressions;

namespace com.raccoon.net
{
    public class NetSocket
    {
        [DllImport("__Internal")]
        private static extern string getIPv6(string mHost, string mPort);

        private const int timeout = 10000;//socket连接超时时间
        private const int heatInterval = 20000;// socket心跳超时时间

        private Com.Raccoon.Lib.Game.ServerInfo serveinfo;
        private ByteBuffer m_byteBuffer;
        private byte[] lockanalysePackList = new byte[0];
        private int heartCmd;
        private Socket clientSocket;
        private DateTime lastHeartTime;
        public int HeartCmd
        {
            get
            {
                return heartCmd;
            }
        }
        public DateTime LastHeartTime
        {
            get
            {
                return lastHeartTime;
            }
        }
        private ISocketLisitner lisitner;
        private List<byte[]> analysePackList;//封包解析队列
        private Thread analysePackListThread;//解析线程
        private Thread receiveSorketDataThread;//接收socket数据线程
        private System.Timers.Timer timer;//socket心跳定时发送定时器
        private bool analysePackListThreadWork;//解析线程标志
        private bool receiveSorketDataThreadWork;//socket接收线程标志

        public bool isRoomNetSocket = false;

        public static bool IsLogHeartSend = false; 
        public static bool IsLogHeartRec = false; 

        private string name = "";
        public NetSocket(Com.Raccoon.Lib.Game.ServerInfo info, int Cmd, string desc = "")
        {
            serveinfo = info;
            analysePackList = new List<byte[]>();
            heartCmd = Cmd;
            m_desc = desc;
        }

        public string GetSimpleDesc()
        {
            return string.Format("Server: {0}, IP: {1}, Port {2}", m_desc, serveinfo.host, serveinfo.port);
        }

        private string m_desc = "";
        public bool isConnecting = false;

        public void startConnect()
        {
            ThreadStart ts = new ThreadStart(StartThreadConnect);
            Thread thead = new Thread(ts);
            thead.Start();
        }

        public static string GetIPv6(string mHost, string mPort)
        {
#if !UNITY_EDITOR
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                string mIPV6 = getIPv6(mHost, mPort);
                Debug.LogFormat("Run IPv6 {0}", mIPV6);
                return mIPV6;
            }
            else
            {
                Debug.LogFormat("Run IPv4 {0}", mHost + "&&ipv4");
                return mHost + "&&ipv4";
            }
#else
            Debug.LogFormat("UNITY_EDITOR IPv4 {0}", mHost + "&&ipv4");
            return mHost + "&&ipv4";
                
#endif
        }

        private void getIPType(string serverIp, string serverPort, out string newServerIp, out AddressFamily mIPType)
        {
            mIPType = AddressFamily.InterNetwork;
            newServerIp = serverIp;
            try
            {
                string mIp_type = GetIPv6(serverIp, serverPort);
                if (!string.IsNullOrEmpty(mIp_type))
                {
                    string[] m_StrTemp = Regex.Split(mIp_type, "&&");
                    if (m_StrTemp != null && m_StrTemp.Length >= 2)
                    {
                        if (m_StrTemp[1] == "ipv6")
                        {
                            newServerIp = m_StrTemp[0];
                            SysaRix.EG_Debuger.DebugHelper.LogError("IsIPv6 :" + newServerIp);
                            mIPType = AddressFamily.InterNetworkV6;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                SysaRix.EG_Debuger.DebugHelper.LogError("GetIPv6 error:" + e);
            }
        }

        //开启线程与服务端建立连接
        private void StartThreadConnect()
        {
            //连接服务器
            int portString = serveinfo.port;
            IPAddress ipAddressString = null;
            try
            {
                if (serveinfo.isDomain)
                {
                    //如果是域名需要解析IP地址
                    var result = System.Net.Dns.GetHostEntry(serveinfo.host);
                    ipAddressString = result.AddressList[0];
                }
                else
                {
                    //如果是IP地址转为IP格式
                    ipAddressString = IPAddress.Parse(serveinfo.host);
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                if (lisitner != null)
                {
                    lisitner.OnSocketConnectTimout(this);
                }
                return;
            }

            string mIpv6Str = "";
            AddressFamily type = AddressFamily.InterNetwork;
            if (!serveinfo.isDomain)
            {
                getIPType(serveinfo.host, portString.ToString(), out mIpv6Str, out type);
                if (!string.IsNullOrEmpty(mIpv6Str))
                {
                    ipAddressString = IPAddress.Parse(mIpv6Str);
                }
            }

            SysaRix.EG_Debuger.DebugHelper.Log("=============Socket :" + mIpv6Str + " " + ipAddressString.ToString() + " " + type.ToString() + " " + ipAddressString.IsIPv6LinkLocal + " " + ipAddressString.IsIPv6Multicast + " " + ipAddressString.IsIPv6SiteLocal);
          
            if (ipAddressString.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
            {
                Debug.Log("Connect InterNetworkV6");
                clientSocket = new Socket(AddressFamily.InterNetworkV6, SocketType.Stream, ProtocolType.Tcp);
            }
            else
            {
                Debug.Log("Connect InterNetwork");
                clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            }

            IPEndPoint ie = NetFramework.EG_NetUtil.CreateEndPoint(ipAddressString.ToString(), portString);
            clientSocket.NoDelay = true;
            clientSocket.ReceiveTimeout = 1000;
            //异步连接,连接成功会调用connectCallback方法
            try
            {
                isConnecting = true;
                SocketConnectTimeOutTask();
                clientSocket.BeginConnect(ie, new AsyncCallback(connectCallback), clientSocket);
                
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
        //定时发送心跳包
        private void sendHeartBeat()
        {
            timer = new System.Timers.Timer();
            timer.Interval = heatInterval / 2;
            timer.Elapsed += (object sender, ElapsedEventArgs e) =>
            {
                //定时发送心跳包
                System.Timers.Timer t = (System.Timers.Timer)sender;
                if (clientSocket.Connected == true)
                {
                    if (IsLogHeartSend)
                    {
                        SysaRix.EG_Debuger.DebugHelper.Log("----------------------sendHeartBeat,CMD: {0},{1}", heartCmd, GetSimpleDesc());
                    }

                    SendMessage(heartCmd, new byte[0], 0);
                    t.Start();
                }
                else
                {
                    t.Stop();
                    t.Dispose();
                    SysaRix.EG_Debuger.DebugHelper.Log("-------------HeartBeat-------Stop--------,CMD: {0},{1}", heartCmd, GetSimpleDesc());
                }
            };
            timer.Start();
            SysaRix.EG_Debuger.DebugHelper.Log("-------------HeartBeat-------Start--------,CMD: {0},{1}", heartCmd, GetSimpleDesc());
        }
        //与socket建立连接成功
        private void StartConnectedTask()
        {
            Debug.LogFormat("=====StartConnectedTask==与socket建立连接成功，开启线程接受服务端数据===,{0}",GetSimpleDesc());
            m_byteBuffer = new ByteBuffer();

            receiveSorketDataThread = new Thread(new ThreadStart(ReceiveSorket));
            receiveSorketDataThread.IsBackground = true;
            receiveSorketDataThreadWork = true;
            receiveSorketDataThread.Start();//开启接收数据线程

            analysePackListThread = new Thread(new ThreadStart(doAnylisePacket));
            analysePackListThread.IsBackground = true;
            analysePackListThreadWork = true;
            analysePackListThread.Start();//开启解析数据线程

            sendHeartBeat();//异步发送心跳包
            lastHeartTime = DateTime.Now;
        }
        // 注册监听
        public void Regiester(ISocketLisitner o)
        {
            lisitner = o;
        }
        // 解注册监听
        public void UnRegiester()
        {
            lisitner = null;
        }

        private System.Timers.Timer mSocketTimer;

        //超时回调
        private void SocketConnectTimeOutTask()
        {
            if (mSocketTimer == null)
            {
                mSocketTimer = new System.Timers.Timer(timeout);
                mSocketTimer.Elapsed += OnSocketConnectTimeOutAction;
                mSocketTimer.AutoReset = false;
                mSocketTimer.Enabled = true;
            }
            mSocketTimer.Start();

        }

        private void OnSocketConnectTimeOutAction(System.Object source, System.Timers.ElapsedEventArgs e)
        {
            if (isConnecting == true && lisitner != null)
            {
                lisitner.OnSocketConnectTimout(this);
            }
        }

        //连接回调
        private void connectCallback(IAsyncResult asyncConnect)
        {
            // Socket was the passed in object
            isConnecting = false;
            Socket sock = (Socket)asyncConnect.AsyncState;
            // Check if we were sucessfull
            if (asyncConnect.IsCompleted && sock.Connected)
            {
                StartConnectedTask();
                if (lisitner != null)
                {
                    lisitner.OnSocketConnectSuccess(this);
                }
            }
            else
            {
                if (mSocketTimer != null)
                {
                    mSocketTimer.Stop();
                }
                if (lisitner != null)
                {
                    lisitner.OnSocketConnectTimout(this);
                }
            }
        }

        public bool SocketConnected()
        {
            Socket socket = clientSocket;
            if (socket != null)
            {
                bool heartConnected = true;
                var time = lastHeartTime;
                if (DateTime.Now.Subtract(lastHeartTime).TotalMilliseconds > heatInterval)
                {
                    heartConnected = false;
                }
                return socket.Connected && heartConnected;
            }
            else
            {
                return true;
            }
        }
        //接受服务端数据
        private void ReceiveSorket()
        {
            try
            {
                while (receiveSorketDataThreadWork)
                {
                    if (!clientSocket.Connected)
                    {
                        Debug.LogError("Failed to clientSocket server111.");
                        if (clientSocket == null)
                        {
                            break;
                        }
                        clientSocket.Close();
                        break;
                    }
                    //有数据可读
                    if (clientSocket.Poll(-1, SelectMode.SelectRead))
                    {
                        int len = 0;
                        if (receiveSorketDataThreadWork == true)
                        {
                            len = clientSocket.Available;
                            if (len == 0)
                            {
                                clientSocket.Close();
                                return;
                            }
                        }
                        if (len > 0)
                        {
                            byte[] data = new byte[len];
                            if (clientSocket.Receive(data) <= 0)
                            {
                                clientSocket.Close();
                                return;
                            }

                            m_byteBuffer.PushByteArray(data);
                            if (m_byteBuffer.Length > 2)
                            {
                                bool flag = true;
                                //根据循环解析服务器端发过来的数据，直到数据解析并添加数据包到解析队列，跳出循环
                                while (receiveSorketDataThreadWork)
                                {
                                    m_byteBuffer.Position = 0;
                                    UInt16 tempUInt16 = (UInt16)(m_byteBuffer.PopByte() << 8);
                                    byte tempByte = m_byteBuffer.PopByte();
                                    UInt16 packLen = (UInt16)(tempUInt16 + tempByte);
                                    //验证网络封包长度
                                    if (m_byteBuffer.Length - 2 >= packLen)
                                    {
                                        m_byteBuffer.Position = 0;

                                        //这一数据包字节数组
                                        byte[] logicPack = m_byteBuffer.PopByteArray(packLen + 2);
                                        //剩余的数据
                                        byte[] restData = m_byteBuffer.PopByteArray();

                                        //清空原数据并添加剩余数据
                                        m_byteBuffer.Initialize();
                                        m_byteBuffer.PushByteArray(restData);
                                        //添加网络数据包到解析队列
                                        if (Monitor.TryEnter(lockanalysePackList, 100))
                                        {
                                            if (analysePackList != null)
                                            {
                                                analysePackList.Add(logicPack);
                                            }
                                            Monitor.Pulse(lockanalysePackList);//Pulse取消线程等待
                                            Monitor.Exit(lockanalysePackList);
                                        }
                                        if (restData.Length == 0)
                                        {
                                            flag = false;
                                        }
                                    }
                                    else
                                    {
                                        flag = false;
                                    }
                                    if (!flag || !receiveSorketDataThreadWork)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (ObjectDisposedException e)
            {
                Debug.LogException(e);
            }
            catch (Exception e)
            {
                Debug.LogErrorFormat("NetSocket------ReceiveSorket---------Exception,{0}", GetSimpleDesc());
                if (e != null)
                {
                    Debug.LogException(e);
                }
            }
            Debug.LogFormat("NetSocket------ReceiveSorket---------end,{0}",GetSimpleDesc());
        }
        //解析网络数据包
        private void doAnylisePacket()
        {
            try
            {
                while (analysePackListThreadWork)
                {
                    byte[] logicPack = null;

                    Monitor.Enter(lockanalysePackList);

                    if (analysePackList == null)
                    {
                        break;
                    }

                    if (analysePackList.Count == 0)
                    {
                        Monitor.Wait(lockanalysePackList);
                    }
               
                    if (analysePackList == null)
                    {
                        return;
                    }
                    logicPack = analysePackList[0];
                    //解析后的数据包缓存删除此包
                    analysePackList.RemoveAt(0);
                    Monitor.Exit(lockanalysePackList);
                    if (logicPack.Length >= 6)
                    {
                        ByteBuffer bodyPack = new ByteBuffer(logicPack);
                        bool flag = SocketData.decoderSkpNetSocketData(bodyPack, bodyPack.Length);
                        if (!flag)
                        {
                            Debug.LogFormat("===================>Failed to decoderSocketData.<========,{0}", GetSimpleDesc());
                            return;
                        }
                    
                        lastHeartTime = DateTime.Now;
                        bodyPack.Position = 6;//包头包含6位 2+4
                        byte[] data = bodyPack.PopByteArray();
                        bodyPack.Position = 3;
                        uint packType = (uint)((bodyPack.PopByte() << 16) & 0x00FF0000);
                        UInt16 Tempshort = (UInt16)((bodyPack.PopByte() << 8) & 0x0000FF00);
                        byte tempt = bodyPack.PopByte();
                        bool heartPack = packType + Tempshort + tempt == heartCmd;
                        if (!heartPack)
                        {
                            if (lisitner != null)
                            {
                                lisitner.didReceiveMessage(this, packType, Tempshort, tempt, data, data.Length);
                            }
                        }
                    }
                }
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            Debug.LogFormat("NetSocket------doAnylisePacket---------end,{0}", GetSimpleDesc());
        }
        //发送网络数据包
        public void SendMessage(int cmdSendPrototolID, byte[] dataBuffer, int len)
        {
            byte head_hb = (byte)(((len + 4) >> 8) & 0xFF);
            byte head_lb = (byte)((len + 4)  & 0xFF);
            byte tail_hb = (byte)(cmdSendPrototolID >> 16 & 0xFF);
            byte tail_mb = (byte)(cmdSendPrototolID >> 8 & 0xFF);
            byte tail_lb = (byte)(cmdSendPrototolID & 0xFF);
            ByteBuffer bodyPack = new ByteBuffer();
            bodyPack.PutByte(head_hb);
            bodyPack.PutByte(head_lb);
            bodyPack.PutByte(0);
            bodyPack.PutByte(tail_hb);
            bodyPack.PutByte(tail_mb);
            bodyPack.PutByte(tail_lb);
            bodyPack.Position = 6;
            bodyPack.PutByteArray(dataBuffer);
            bool flag =SocketData.encodeSkpNetSocketData(bodyPack, 6 + len);
            if (flag)
            {
                bodyPack.Position = 0;
                byte[] realdData = bodyPack.ToByteArray();
                try
                {
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        clientSocket.Send(realdData, 0, realdData.Length, SocketFlags.None);
                    }
                    else
                    {
                        var result = clientSocket.BeginSend(realdData, 0, realdData.Length, SocketFlags.None, new AsyncCallback(sendCallback), clientSocket).AsyncWaitHandle.WaitOne(timeout, false);
                        if (!result)
                        {
                            if (lisitner != null)
                            {
                                lisitner.OnSocketDisConnect(this);
                            }
                            clientSocket.Close();
                            Debug.LogWarningFormat("Failed to SendMessage server.  cmdSendPrototolID=" + cmdSendPrototolID + " ,{0}",GetSimpleDesc());
                        }
                    }
                }
                catch (Exception e)
                {
                    Debug.LogWarningFormat("send message error, {0}, {1}",e.ToString(),GetSimpleDesc());
                }
            }
        }

        public void SendMessage(int mainCmd, int subCmd, byte[] dataBuffer, int len)
        {
        }
        //发送包回调
        private void sendCallback(IAsyncResult asyncSend)
        {

        }

        public void Closed()
        {
            if (clientSocket != null)
            {
                // 停止线程
                receiveSorketDataThreadWork = false;
                analysePackListThreadWork = false;
                try
                {
                    // 停止关闭心跳包
                    timer.Stop();
                    timer.Dispose();
                }
                catch (Exception e)
                {}
                try
                {
                    //只是禁用socket上的Send或者Receive方法
                    clientSocket.Shutdown(SocketShutdown.Both);
                }
                catch
                {
                    // ignored
                }
                finally
                {
                    clientSocket = null;
                }
                if (analysePackList != null)
                {
                    analysePackList.Clear();
                    analysePackList = null;
                }
            }
            clientSocket = null;
        }
    }

}
