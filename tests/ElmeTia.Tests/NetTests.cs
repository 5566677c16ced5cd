/*
 * Drives the login link's LoginOnlineManager singleton straight against loopback peers. A peer is
 * either a servers Link or a raw socket writing frames built with the same buffer and codec
 * classes. Connect points GlobalConfig at the peer and waits for the link. TickUntil then calls
 * Tick, which delivers replies, timeouts and listener calls. All tests sit in the "Engine"
 * collection, and xunit does not run that collection's tests in parallel, since they share the
 * singleton and static config.
 */
using System;
using System.ByteBuffer;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using com.raccoon.net;
using ElmeTia.ClientServices;
using ElmeTia.ConfigData;
using ElmeTia.Servers;
using SysaRix;
using SysaRix.Codec;
using Xunit;

namespace ElmeTia.Tests
{
    /// <summary>The login link as the program uses it, against loopback peers that frame with the same classes.</summary>
    [Collection("Engine")]
    public class NetTests
    {
        /// <summary>
        /// Sets the static login address and port, so the singleton must be cleared with Clear
        /// before another test connects it.
        /// </summary>
        private static LoginOnlineManager Connect(int port)
        {
            GlobalConfig.SetOutLoginServerIP("127.0.0.1");
            GlobalConfig.LoginServerPort = port;
            LoginOnlineManager link = Singleton<LoginOnlineManager>.Instance;
            link.Init();
            link.Connect();
            // Waits until the link reports the Connecting state, and fails the test if that takes
            // more than 5000 ms of ticking.
            Assert.True(TickUntil(link, () => link.GetConnectState() == NetManager.ConnectType.Connecting));
            return link;
        }

        /// <summary>
        /// Ticks before each check, in 10 ms steps: with ms 5000 that is up to 500 ticks. Time
        /// spent in Tick adds to the real wait. With ms 0 or less it returns false without a tick.
        /// </summary>
        private static bool TickUntil(LoginOnlineManager link, Func<bool> cond, int ms = 5000)
        {
            for (int waited = 0; waited < ms; waited += 10)
            {
                link.Tick();
                if (cond()) return true;
                Thread.Sleep(10);
            }
            return false;
        }

        [Fact]
        public void AReplyReachesItsCallbackOnTickAndAMissingOneFailsAfterItsTimeout()
        {
            // Registers a handler on 0x000700 that answers with a one-item WealthRanking, and none
            // on 0x000702.
            Link peer = new Link("peer", 0x000000);
            peer.On(0x000700, (c, data) => c.Send(0x000700, new loginServer.ranking.s2c.WealthRanking
            {
                list = { new loginServer.ranking.s2c.Item { nickName = "top", score = 9 } },
            }));
            // Port 0 lets the peer take a free port, which peer.Port then gives.
            peer.Start(0);
            LoginOnlineManager link = Connect(peer.Port);
            try
            {
                loginServer.ranking.s2c.WealthRanking got = null;
                int fails = 0;
                // Waits up to 5 s for a 0x000700 reply. On success the body is decoded into got,
                // and on timeout fails is increased.
                link.SendWaitBack(0x000700, new loginServer.ranking.c2s.WealthRanking().NSerialize(), 0x000700,
                    bytes => got = bytes.NDeserialize<loginServer.ranking.s2c.WealthRanking>(), () => fails++, 5f);
                Assert.True(TickUntil(link, () => got != null));
                Assert.Equal("top", got.list[0].nickName);

                // No handler answers 0x000702, so after 0.3 s the fail callback must run. Its
                // success callback would clear got.
                link.SendWaitBack(0x000702, new byte[0], 0x000702, bytes => got = null, () => fails++, 0.3f);
                Assert.True(TickUntil(link, () => fails > 0));
                // One more tick after the first failure proves the timeout fires only once.
                link.Tick();
                Assert.Equal(1, fails);
                // got still holds the first reply, so the success callback of the failed request
                // never ran.
                Assert.NotNull(got);
            }
            finally
            {
                link.Clear();
                peer.Stop();
            }
        }

        [Fact]
        public void AFrameWithAWrongChecksumIsNotDelivered()
        {
            TcpListener peer = new TcpListener(IPAddress.Loopback, 0);
            peer.Start();
            LoginOnlineManager link = null;
            ManualResetEventSlim listening = new ManualResetEventSlim();
            // Accepts one connection, then waits for the test's signal, so both listeners exist
            // before any frame arrives.
            Thread accept = new Thread(() =>
            {
                using (TcpClient c = peer.AcceptTcpClient())
                {
                    NetworkStream s = c.GetStream();
                    listening.Wait(5000);
                    byte[] good = Frame(0x000102, new loginServer.login.s2c.ScoreInfo { score = 7 }.NSerialize(), false);
                    byte[] bad = Frame(0x000101, new loginServer.login.s2c.Logout().NSerialize(), true);
                    s.Write(good, 0, good.Length);
                    s.Write(bad, 0, bad.Length);
                    // Keeps the socket open for 1.5 s, so a closed connection is not what stops
                    // the second frame.
                    Thread.Sleep(1500);
                }
            });
            accept.Start();
            try
            {
                link = Connect(((IPEndPoint)peer.LocalEndpoint).Port);
                long score = -1;
                bool logout = false;
                // Both listeners decode on delivery. The good frame carries score 7, so score
                // becomes 7 only if the checksum check let it through.
                link.AddProtoLisenter(0x000102, bytes => score = bytes.NDeserialize<loginServer.login.s2c.ScoreInfo>().score, null, -1, false);
                link.AddProtoLisenter(0x000101, bytes => logout = true, null, -1, false);
                listening.Set();
                Assert.True(TickUntil(link, () => score == 7));
                // The result is ignored: this only gives the spoiled frame 800 ms in which it
                // could be delivered.
                TickUntil(link, () => logout, 800);
                Assert.False(logout);
            }
            finally
            {
                link?.Clear();
                // Join runs after Clear, and the accept thread ends within about 1.5 s of its
                // signal or 5 s without one.
                accept.Join();
                peer.Stop();
            }
        }

        /// <summary>A frame as the servers send it: length, checksum, command, mapped body.</summary>
        private static byte[] Frame(uint cmd, byte[] data, bool spoilChecksum)
        {
            // Header: two big-endian bytes of body length plus 4, a zero byte, then the command's
            // low three bytes big-endian. For a 10-byte body the length bytes are 0x00 0x0E.
            ByteBuffer buf = new ByteBuffer();
            buf.PutByte((byte)((data.Length + 4) >> 8));
            buf.PutByte((byte)(data.Length + 4));
            buf.PutByte(0);
            buf.PutByte((byte)(cmd >> 16));
            buf.PutByte((byte)(cmd >> 8));
            buf.PutByte((byte)cmd);
            buf.PutByteArray(data);
            // Encodes the whole frame, 6 header bytes plus the body.
            SocketData.encodeSkpNetSocketData(buf, 6 + data.Length);
            // Adding one to byte 2 after encoding leaves a frame of the right shape whose checksum
            // no longer matches.
            if (spoilChecksum) buf.Put(2, (byte)(buf.Get(2) + 1));
            return buf.ToByteArray();
        }
    }
}
