/*
 * Fills a small player info window from room data. OnOpen takes a chair ID as its argument and
 * looks up that seat's user at the main user's table. ID, nickname, head, gender icon and score
 * are shown for any player, while bank and gift amounts are filled and shown only when the chair
 * is the main user's own. SetPos moves the window's root transform.
 */
using UnityEngine;
using UnityEngine.UI;
using gameServer.login.s2c;
using SysaRix;
using ElmeTia.ClientServices;
using ElmeTia.ConfigData;
using ElmeTia.Utils;
using ElmeTia.UI.SimpleUserInfo;

namespace ElmeTia.UI
{
    /// <summary>
    /// 简单的查看玩家信息ui	
    /// </summary>
    public class UIWndSimpleUserInfo : UIWndWithSimpleAnim
    {
        public Text TextGameID;
        public Text TextNickName;
        public Image ImageMale;
        public Image ImageFamle;
        public Text TextScoreCoin;
        public GameObject ViewHideGO;
        public Text TextBankCoin;
        public Text TextGiftCoin;
        public ViewUserInfoHead VUIHead;

        //此为该界面的基础数据
        private UserInfo userInfo;

        #region 方法
        //此为功能方法=================================================================================
        public void SetPos(Vector3 pos)
        {
            this.UIWndT.transform.localPosition = pos;
        }

        /// <summary>
        /// arg是传递的chairID
        /// </summary>
        /// <param name="arg"></param>
        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);
            // The argument must be a boxed int; a null or any other type makes this cast throw.
            int chairID = (int)arg;
            SetBasicData(chairID);
        }

        //设置基础数据
        void SetBasicData(int chairID)
        {
            // The lookup uses the main user's own tableID, so only players at that table can be
            // shown.
            userInfo = Singleton<RoomContextManager>.Instance.GetUserInfoByChairID(Singleton<RoomContextManager>.Instance.MainUserInfo.tableID,chairID);
            // When no user is found, the method returns before touching any field, so the previous
            // contents stay on screen.
            if (null == userInfo)
                return;
            TextGameID.text = "游戏ID: " + userInfo.gameID;
            TextNickName.text = "昵称: " + userInfo.nickName;
            VUIHead.SetUserInfo(userInfo.faceID, userInfo.memberOrder);
            // Gender 0 shows the male icon; any other value shows the female one.
            if (userInfo.gender == 0)
            {
                ImageMale.gameObject.SetActive(true);
                ImageFamle.gameObject.SetActive(false);
            }
            else
            {
                ImageMale.gameObject.SetActive(false);
                ImageFamle.gameObject.SetActive(true);
            }
            TextScoreCoin.text = GameUtils.PlayerScore2Str(userInfo.score);

            //判断是否是自己
            if (chairID == Singleton<RoomContextManager>.Instance.MainUserInfo.chairID)
            {
                TextBankCoin.text = GameUtils.PlayerScore2Str(userInfo.insure);
                TextGiftCoin.text = GameUtils.PlayerScore2Str(userInfo.present);
                ViewHideGO.SetActive(true);
            }
            else
            {
                // For other players the bank and gift section is hidden and its texts are not
                // written, so it may still hold older values.
                ViewHideGO.SetActive(false);
            }
        }

        #endregion
    }

}
