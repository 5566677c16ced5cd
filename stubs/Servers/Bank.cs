// Stand-in for the game's servers: the safe box and the gift-coin exchange on the player's coins.
using SysaRix.Codec;
using loginServer.exchange.s2c;

namespace ElmeTia.Servers
{
    public partial class ServerHost
    {
        /// <summary>Coins given for one gift coin: the rate the game shows.</summary>
        public long PresentRate = ElmeTia.ClientServices.GlobalConfigDataManager.PresentToScore;

        partial void RegisterBank()
        {
            Login.On(0x000410, (c, data) =>
                c.Send(0x000410, new GetBankInfo { score = c.Player.Score, insureScore = c.Player.Insure }));

            Login.On(0x000411, (c, data) =>
            {
                long amount = data.NDeserialize<loginServer.exchange.c2s.DespositScore>().score;
                Player p = c.Player;
                BankRetCode code = p.InGame ? BankRetCode.RC_STILL_IN_GAME
                    : amount <= 0 ? BankRetCode.RC_INVALID_SCORE
                    : amount > p.Score ? BankRetCode.RC_NOT_ENOUGH_MONEY : BankRetCode.RC_OK;
                if (code == BankRetCode.RC_OK) { p.Score -= amount; p.Insure += amount; }
                c.Send(0x000411, new DespositScore { code = code, msg = code.ToString(), score = p.Score, insureScore = p.Insure });
                PushScore(p);
            });

            Login.On(0x000412, (c, data) =>
            {
                long amount = data.NDeserialize<loginServer.exchange.c2s.DrawScore>().score;
                Player p = c.Player;
                BankRetCode code = amount <= 0 ? BankRetCode.RC_INVALID_SCORE
                    : p.Insure == 0 ? BankRetCode.RC_NO_SCORE_INFO_RECORD
                    : amount > p.Insure ? BankRetCode.RC_NOT_ENOUGH_MONEY : BankRetCode.RC_OK;
                if (code == BankRetCode.RC_OK) { p.Insure -= amount; p.Score += amount; }
                c.Send(0x000412, new DrawScore { code = code, msg = code.ToString(), score = p.Score, insureScore = p.Insure });
                PushScore(p);
            });

            Login.On(0x000400, (c, data) =>
            {
                long present = data.NDeserialize<loginServer.exchange.c2s.PresentToScore>().present;
                Player p = c.Player;
                bool ok = present > 0 && present <= p.Present;
                if (ok) { p.Present -= present; p.Score += present * PresentRate; }
                c.Send(0x000400, new PresentToScore
                {
                    code = ok ? PresentToScore.RetCode.RC_OK : PresentToScore.RetCode.RC_ERROR,
                    score = ok ? present * PresentRate : 0,
                    costPresent = ok ? present : 0,
                });
                PushScore(p);
            });
        }
    }
}
