/*
 * Renders one row of the ranking list. SetData picks the background for the logged-in user or for
 * others, puts the rank sprite into either the icon image or the number image, and fills the head
 * portrait, nickname and formatted score.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;
using ElmeTia.ClientServices;
using ElmeTia.UI.SimpleUserInfo;
using ElmeTia.Utils;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


namespace ElmeTia.UI.RankingList
{
    public class ViewItemRankUnit : UIViewUnit
    {
        public Image ImageMainUserBG;
        public Image ImageOtherUserBG;
        public Image ImageRankIcon;
        public Image ImageRankNum;
        public ViewUserInfoHead VUIH;
        public Text TextNickName;
        public Text TextScoreCoin;


        /// <summary>
        /// rank is one-based, and the caller chooses rankSprite to match it. For ranks 1 to 3 it is
        /// an icon, for 4 and up a number sprite. vipLv receives the item's memberOrder from the
        /// ranking widget.
        /// </summary>
        public void SetData(bool isMainUser, int rank, Sprite rankSprite,
            string nickName, long scoreCoin, int faceID, int vipLv)
        {
            // The two backgrounds are always set opposite, so exactly one is visible.
            ImageMainUserBG.gameObject.SetActive(isMainUser);
            ImageOtherUserBG.gameObject.SetActive(!isMainUser);

            // 前3名用icon显示
            if (rank < 4)
            {
                // Only the image for the current kind stays active, so a reused row doesn't show
                // the image from its previous rank.
                ImageRankIcon.gameObject.SetActive(true);
                ImageRankNum.gameObject.SetActive(false);
                ImageRankIcon.sprite = rankSprite;
            }
            // 其他用num显示
            else
            {
                ImageRankIcon.gameObject.SetActive(false);
                ImageRankNum.gameObject.SetActive(true);
                ImageRankNum.sprite = rankSprite;
            }

            VUIH.SetUserInfo(faceID, vipLv);
            TextNickName.text = nickName;
            TextScoreCoin.text = GameUtils.PlayerScore2Str(scoreCoin);
        }
    }
}
