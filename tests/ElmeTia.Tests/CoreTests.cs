/*
 * Checks two core pieces without a running game. A login reply must keep its code and fields
 * through PBSerializer. ModuleManager must create a module by type name inside its set namespace,
 * only once, and pass messages to it by method name.
 */
using System.Collections.Generic;
using SysaRix;
using SysaRix.Codec;
using Xunit;

namespace ElmeTia.Tests
{
    public class CoreTests
    {
        [Fact]
        public void LoginReplyRoundTripsThroughPBSerializer()
        {
            var reply = new loginServer.login.s2c.Login
            {
                code = loginServer.login.s2c.Login.RetCode.RC_OK,
                data = new loginServer.login.s2c.LoginSuccess { nickName = "guest_7", gameID = 100007, faceID = 3 },
            };
            byte[] bytes = PBSerializer.NSerialize(reply);
            var back = bytes.NDeserialize<loginServer.login.s2c.Login>();
            Assert.Equal(loginServer.login.s2c.Login.RetCode.RC_OK, back.code);
            Assert.Equal("guest_7", back.data.nickName);
            Assert.Equal(100007, back.data.gameID);
            Assert.Equal(3, back.data.faceID);
        }

        [Fact]
        public void ModuleManagerCreatesByNameInItsDomainOnceAndDispatchesMessages()
        {
            ModuleManager mm = ModuleManager.Instance;
            mm.SetDomain("ElmeTia.Tests.Modules");
            // The test's module lives outside the game's assembly, so its name carries the assembly.
            const string name = "ProbeModule, ElmeTia.Tests";
            var probe = mm.CreateModule(name) as Modules.ProbeModule;
            Assert.NotNull(probe);
            // A second create with the same name gives null, and so does a name with no type
            // behind it.
            Assert.Null(mm.CreateModule(name));
            Assert.Null(mm.CreateModule("NoSuchModule"));
            // Reaches the private Hit with the arguments in order, so Calls becomes "a2".
            mm.SendMessage(name, "Hit", "a", 2);
            Assert.Equal(new List<string> { "a2" }, probe.Calls);
        }
    }
}

namespace ElmeTia.Tests.Modules
{
    public class ProbeModule : BusinessModule
    {
        public readonly List<string> Calls = new List<string>();
        private void Hit(string s, int n) { Calls.Add(s + n); }
    }
}
