namespace com.raccoon.net
{
    /// <summary>What a NetSocket reports, on its own threads.</summary>
    public interface ISocketLisitner
    {
        void OnSocketConnectSuccess(NetSocket socket);
        void OnSocketConnectTimout(NetSocket socket);
        void OnSocketDisConnect(NetSocket socket);
        void didReceiveMessage(NetSocket socket, uint mainCmd, ushort subCmd, byte cmd, byte[] data, int len);
    }
}

namespace Com.Raccoon.Lib.Game
{
    /// <summary>Where a socket connects.</summary>
    public class ServerInfo
    {
        public string host;
        public int port;
        public bool isDomain;
    }
}

namespace ProtoDefine
{
    public static class PDUtils
    {
        /// <summary>A command id from its three parts: main &lt;&lt; 16 | sub &lt;&lt; 8 | cmd.</summary>
        public static uint GetUint(int main, int sub, int cmd)
        {
            return (uint)(main << 16 | sub << 8 | cmd);
        }
    }
}
