// Stand-in for the game's servers: the login server's account commands (head, gender, phone
// binding), computed on the player's state.
using System;
using System.Collections.Generic;
using System.Linq;
using SysaRix.Codec;

namespace ElmeTia.Servers
{
    public partial class ServerHost
    {
        /// <summary>Check numbers issued, by phone number.</summary>
        private readonly Dictionary<string, int> m_checkNums = new Dictionary<string, int>();
        private readonly Random m_rand = new Random();

        partial void RegisterAccount()
        {
            AfterLogin += c => PushBinding(c.Player);

            Login.On(0x000600, (c, data) =>
            {
                var req = data.NDeserialize<loginServer.account.c2s.ChangeFaceID>();
                // The heads the game offers (GlobalConfigDataManager's head images 1..20).
                bool ok = req.faceID >= 1 && req.faceID <= 20;
                if (ok) c.Player.FaceID = req.faceID;
                c.Send(0x000600, new loginServer.account.s2c.ChangeFaceID { code = ok ? loginServer.account.s2c.ChangeFaceID.RetCode.RC_OK : loginServer.account.s2c.ChangeFaceID.RetCode.RC_ERROR });
            });

            Login.On(0x000604, (c, data) =>
            {
                var req = data.NDeserialize<loginServer.account.c2s.ChangeGender>();
                bool ok = req.gender == 0 || req.gender == 1;
                if (ok) c.Player.Gender = req.gender;
                c.Send(0x000604, new loginServer.account.s2c.ChangeGender { code = ok ? loginServer.account.s2c.ChangeGender.RetCode.RC_OK : loginServer.account.s2c.ChangeGender.RetCode.RC_NUMBER_ERROR });
            });

            Login.On(0x00060A, (c, data) =>
            {
                var req = data.NDeserialize<loginServer.account.c2s.GetCheckNum>();
                bool ok = IsPhone(req.phoneNum);
                if (ok)
                {
                    m_checkNums[req.phoneNum] = m_rand.Next(1000, 10000);
                    Console.WriteLine("[login] check number for {0}: {1}", req.phoneNum, m_checkNums[req.phoneNum]);
                }
                c.Send(0x00060A, new loginServer.account.s2c.GetCheckNum
                {
                    code = ok ? loginServer.account.s2c.GetCheckNum.RetCode.RC_OK : loginServer.account.s2c.GetCheckNum.RetCode.RC_ERROR,
                    msg = ok ? "" : "手机号码错误",
                });
            });

            Login.On(0x000608, (c, data) =>
            {
                var req = data.NDeserialize<loginServer.account.c2s.BindingPhone>();
                bool ok = IsPhone(req.phoneNum) && !string.IsNullOrEmpty(req.pwd)
                    && m_checkNums.TryGetValue(req.phoneNum, out int num) && num == req.checkNum;
                if (ok)
                {
                    c.Player.Phone = req.phoneNum;
                    m_checkNums.Remove(req.phoneNum);
                }
                c.Send(0x000608, new loginServer.account.s2c.BindingPhone
                {
                    code = ok ? loginServer.account.s2c.BindingPhone.RetCode.RC_OK : loginServer.account.s2c.BindingPhone.RetCode.RC_ERROR,
                    msg = ok ? "" : "验证码错误",
                });
                if (ok) PushBinding(c.Player);
            });

            Commands["checknum"] = arg => m_checkNums.TryGetValue(arg.Trim(), out int n) ? n.ToString() : "none issued for " + arg;
        }

        /// <summary>The check number last issued for a phone (what the SMS would carry).</summary>
        public int CheckNumFor(string phone) { return m_checkNums.TryGetValue(phone, out int n) ? n : -1; }

        private static bool IsPhone(string s) { return !string.IsNullOrEmpty(s) && s.Length == 11 && s.All(char.IsDigit); }

        private void PushBinding(Player p)
        {
            p?.LoginConn?.Send(0x000609, new loginServer.account.s2c.UserBindingInfo
            {
                bindingType = string.IsNullOrEmpty(p.Phone) ? (int)loginServer.account.s2c.UserBindingInfo.BindingType.NONE : (int)loginServer.account.s2c.UserBindingInfo.BindingType.PHONE,
                phoneNum = p.Phone,
            });
        }
    }
}
