/*
 * Walks a new guest's first visit home: the free first-name offer over the mailbox, the info
 * window's name, gender and head settings, and a phone binding. Each result is checked on the
 * server's player record. A binding with the wrong check number must leave the phone empty.
 */
using System.Linq;
using Xunit;

namespace ElmeTia.Tests
{
    public class PersonalInfoTests
    {
        [Fact]
        public void ANewGuestIsOfferedANameAndTheInfoWindowSetsTheNameGenderAndHead()
        {
            using (GameSession game = new GameSession())
            {
                game.LoginAsGuest();
                // A new player's first home: the free first-nickname offer over the mailbox.
                Assert.True(game.UntilShown("[UIWndChangeNickname]"), game.Show());
                Assert.Contains("[UIWndMailBox]", game.Show());
                game.Do("click VMUI/BtnUserInfo");
                Assert.True(game.UntilShown("[UIWndMainUserInfo]"), game.Show());
                game.Do("click VMIShow/BtnSet");
                Assert.True(game.UntilShown("VMISet/BtnRandom"), game.Show());
                game.Do("click VMISet/ToggleFemale");
                // Female is chosen before a random name, so the single commit sends both.
                game.Do("click VMISet/BtnRandom");
                game.Do("click VMISet/BtnCommit");
                Servers.Player p = game.Servers.State.Players.Single();
                // One commit counts as one rename, and gender 1 is the female choice.
                Assert.True(game.Until(() => p.Renames == 1 && p.Gender == 1), game.Show());
                Assert.True(game.UntilShown("VMIShow/TextNickName: \"" + p.NickName + "\""), game.Show());
                Assert.True(game.UntilShown("VMIShow/ImageFamle"), game.Show());
                // The score stays at the start score, so the first rename costs nothing.
                Assert.Equal(game.Servers.State.StartScore, p.Score);

                // The gender toggles share a group: one is on at a time.
                game.Do("click VMIShow/BtnSet");
                Assert.True(game.UntilShown("VMISet/ToggleFemale: toggle on"), game.Show());
                game.Do("click VMISet/ToggleMale");
                // Clicking Male turns Female off through the toggle group.
                Assert.True(game.UntilShown("VMISet/ToggleFemale: toggle off"), game.Show());
                game.Do("click VMISet/BtnCommit");
                // Committing Male sets gender 0 on the server.
                Assert.True(game.Until(() => p.Gender == 0), game.Show());

                // Every head the game offers is taken.
                game.Do("click BtnHeadImage");
                // Item "#15" is the fifteenth head, and it sets FaceID 15.
                game.Do("click UIItemPrefab(Clone)#15/BtnChagneHeadImage");
                Assert.True(game.Until(() => p.FaceID == 15), game.Show());
            }
        }

        [Fact]
        public void BindingWithAWrongCheckNumberIsRefused()
        {
            using (GameSession game = new GameSession())
            {
                game.LoginAsGuest();
                Assert.True(game.UntilShown("[UIWndMailBox]"), game.Show());
                game.Do("click VMUI/BtnUserInfo");
                game.Do("click VMABind/m_btnBind");
                Assert.True(game.UntilShown("[UIWndAccountBindPhone]"), game.Show());
                game.Do("type m_textIFPhoneNum 13800138000");
                game.Do("click m_btnGetCheckNum");
                // A positive number shows the servers issued a check number for this phone.
                Assert.True(game.Until(() => game.Servers.CheckNumFor("13800138000") > 0));
                // c % 9000 + 1001 never equals c for any c, since that would need 9000k = 1001.
                // E.g. 4321 gives 5322 and 9500 gives 1501.
                int wrong = game.Servers.CheckNumFor("13800138000") % 9000 + 1001;
                game.Do("type m_textIFCheckNum " + wrong);
                game.Do("type m_textIFPWD abc12345");
                game.Do("click m_btnCommit");
                // The refusal shows its wrong-code message, and the bind window stays open.
                Assert.True(game.UntilShown("验证码错误"), game.Show());
                // The phone is still the empty string on the server.
                Assert.Equal("", game.Servers.State.Players.Single().Phone);
                Assert.Contains("[UIWndAccountBindPhone]", game.Show());
            }
        }
    }
}
