/*
 * Holds the most recent login-success and score-info messages from the login server behind
 * read-only properties, which are replaced through their setters. It also carries a change event,
 * which is not raised here.
 */
using SysaRix;

namespace ElmeTia.CommonData
{
    public class UserData
    {
        private loginServer.login.s2c.LoginSuccess m_loginSuccess;
        private loginServer.login.s2c.ScoreInfo m_scoreInfo;
        public loginServer.login.s2c.LoginSuccess loginSuccess
        {
            get
            {
                return m_loginSuccess;
            }
        }

        public loginServer.login.s2c.ScoreInfo scoreInfo
        {
            get
            {
                return m_scoreInfo;
            }
        }

        public void SetLoginSuccess(loginServer.login.s2c.LoginSuccess loginSuccess)
        {
            m_loginSuccess = loginSuccess;
        }

        public void SetScoreInfo(loginServer.login.s2c.ScoreInfo scoreInfo)
        {
            m_scoreInfo = scoreInfo;
            // Each score update is logged.
            SysaRix.EG_Debuger.DebugHelper.Log("%%%%%%%%%%%%%  Hi, someone SetScoreInfo");
        }

        public EGMessageEvent OnUserDataChangeEvent = new EGMessageEvent();
    }
}
