/*
 * Shows another player's name, score, head image, VIP badge and hammer multiple, and opens that
 * player's simple info window when tapped. SetUserInfo fills the profile fields and keeps the
 * chair ID for OnOpenInfo. SetHammerMult and SetUserScore each update a single text.
 */
namespace ElmeTia.UI
{
    using UnityEngine;
    using UnityEngine.UI;
    using XLua;

    public class ViewUserGameInfo : SysaRix.EG_Unity.UI.UIViewUnit
    {
        public Button BtnOpenInfo;
        [SerializeField]
        private UnityEngine.UI.Image m_uiHeadImage;
        [SerializeField]
        private UnityEngine.UI.Text m_uiUserName;
        [SerializeField]
        private UnityEngine.UI.Text m_uiScore;
        [SerializeField]
        private UnityEngine.UI.Text m_uiHammerMult;
        public Image ImageUserLv;

    private int m_chairID; //用于查看玩家简单信息

    private void Awake()
    {
        this.BtnOpenInfo.onClick.AddListener(OnOpenInfo);
    }

    public void SetUserInfo(gameServer.login.s2c.UserInfo userInfo)
    {
        this.m_chairID = userInfo.chairID;
        // Names longer than 7 characters are cut to their first 7, so "PlayerOne" (9) shows as
        // "PlayerO".
        this.m_uiUserName.text = userInfo.nickName.Length > 7 ? userInfo.nickName.Substring(0, 7) : userInfo.nickName;
        this.m_uiScore.text = Utils.GameUtils.PlayerScore2Str(userInfo.score);
        {
            // The head sprite changes only when loading returns a sprite.
            var sp = SysaRix.EG_Unity.ResourceManager.LoadAsset<Sprite>(SysaRix.Singleton<ClientServices.GlobalConfigDataManager>.Instance.GetHeadImageResPathByID(userInfo.faceID), false);
            if (null != sp)
            {
                 this.m_uiHeadImage.sprite = sp;
            }
        }
        //获取VIP信息
        if (userInfo.memberOrder != 0)
        {
            // A nonzero memberOrder shows the badge, keeping the previous sprite if no VIP config
            // or item sprite is found; zero hides the badge.
            var vipData = SysaRix.Singleton<ClientServices.GlobalConfigDataManager>.Instance.GetVIPConfigDataByID(userInfo.memberOrder);
            if (vipData != null)
            {
                var sp = SysaRix.Singleton<ClientServices.ViewFactoryHelpManager>.Instance.GetItemSprite(vipData.ItemIDStr);
                if (null != sp)
                {
                    this.ImageUserLv.sprite = sp;
                }
            }
            this.ImageUserLv.gameObject.SetActive(true);
        }
        else
        {
            this.ImageUserLv.gameObject.SetActive(false);
        }
    }

    public void SetHammerMult(int mult)
    {
        this.m_uiHammerMult.text = Utils.GameUtils.HammerMult2Str(mult);
    }

    public void SetUserScore(long score)
    {
        this.m_uiScore.text = Utils.GameUtils.PlayerScore2Str(score);
    }

    private void OnOpenInfo()
    {
        // Opens nothing when the basic game page is not found as a UIBasicGamePage; the chair ID
        // used is the one stored by the last SetUserInfo call.
        var basicGamePage = SysaRix.Singleton<SysaRix.EG_Unity.UI.UIManager>.Instance.GetUI("UI/BasicGame/UIBasicGamePage") as UIBasicGamePage;
        if (null != basicGamePage)
            basicGamePage.OpenUserSimpleInfoWnd(m_chairID);
    }

    }
}
