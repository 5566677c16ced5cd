/*
 * Shows the main player's name, score, head image and VIP badge, and opens that player's simple
 * info window when tapped. SetUserInfo fills these fields and stores the chair ID that OnOpenInfo
 * later passes to the basic game page. SetUserScore updates only the score text.
 */
namespace ElmeTia.UI
{
    using UnityEngine;
    using UnityEngine.UI;
    using XLua;

    public class ViewMainPlayerInfo : SysaRix.EG_Unity.UI.UIViewUnit
    {
        public Button BtnOpenInfo;
        public Image ImageUserHead;
        public Text UserName;
        public Text Score;
        public Image ImageUserLv;

        private int m_chairID; //用于查看玩家简单信息

        private void Awake()
        {
            this.BtnOpenInfo.onClick.AddListener(OnOpenInfo);
        }

        public void SetUserInfo(gameServer.login.s2c.UserInfo userInfo)
        {
            this.m_chairID = userInfo.chairID;
            this.UserName.text = userInfo.nickName;
            this.Score.text = Utils.GameUtils.PlayerScore2Str(userInfo.score);
            {
                // The head sprite is replaced only when loading succeeds, so a failed load keeps
                // the previous image.
                var sp = SysaRix.EG_Unity.ResourceManager.LoadAsset<Sprite>(SysaRix.Singleton<ClientServices.GlobalConfigDataManager>.Instance.GetHeadImageResPathByID(userInfo.faceID), false);
                if (null != sp)
                {
                    this.ImageUserHead.sprite = sp;
                }
            }
            //获取VIP信息
            if (userInfo.memberOrder != 0)
            {
                // A nonzero memberOrder shows the badge even when no VIP config or item sprite is
                // found, in which case the previous sprite stays; zero hides the badge.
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

        public void SetUserScore(long score)
        {
            this.Score.text = Utils.GameUtils.PlayerScore2Str(score);
        }

        private void OnOpenInfo()
        {
            // Does nothing when the page at that path is not returned as a UIBasicGamePage.
            var basicGamePage = SysaRix.Singleton<SysaRix.EG_Unity.UI.UIManager>.Instance.GetUI("UI/BasicGame/UIBasicGamePage") as UIBasicGamePage;
            if (null != basicGamePage)
                basicGamePage.OpenUserSimpleInfoWnd(m_chairID);
        }
    }
}
