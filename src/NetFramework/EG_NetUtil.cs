/*
 * Parses a literal IP address and a port into an endpoint; a host name throws FormatException.
 */
using System.Net;

namespace NetFramework
{
    public static class EG_NetUtil
    {
        public static IPEndPoint CreateEndPoint(string ip, int port)
        {
            return new IPEndPoint(IPAddress.Parse(ip), port);
        }
    }
}
