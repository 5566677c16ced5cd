/*
 * Fills one ranking row. It picks the main-user or other-user background, shows the rank as either
 * an icon or a number image, and writes the head, nickname, reached stage and elapsed time.
 */
using SysaRix.EG_Unity.UI;
using ElmeTia.UI.SimpleUserInfo;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI.ClimbTowerGame.Today
{
    public class ViewItemRankUnit : UIViewUnit
    {
        public Image ImageMainUserBG;
        public Image ImageOtherUserBG;

        public Image ImageRankIcon;
        public Image ImageRankNum;

        public ViewUserInfoHead VUIH;

        public Text TextNickName;
        public Text TextLevel;
        public Text TextTime;

        public void SetData(bool isMainUser, int rank, Sprite rankSprite, 
            string nickName, int faceID, int vipLv, int sceneNum, int lastUseTime)
        {
            ImageMainUserBG.gameObject.SetActive(isMainUser);
            ImageOtherUserBG.gameObject.SetActive(!isMainUser);

            // Ranks 1 to 3 use the icon image, and every other rank value uses the number image.
            // Either way, the sprite supplied by the caller is what gets shown.
            if (rank < 4)
            {
                ImageRankIcon.gameObject.SetActive(true);
                ImageRankNum.gameObject.SetActive(false);
                ImageRankIcon.sprite = rankSprite;
            }
            else
            {
                ImageRankIcon.gameObject.SetActive(false);
                ImageRankNum.gameObject.SetActive(true);
                ImageRankNum.sprite = rankSprite;
            }
            
            VUIH.SetUserInfo(faceID, vipLv);

            TextNickName.text = nickName;
            TextLevel.text = string.Format("第{0}关", sceneNum);
            // lastUseTime is split as seconds into minutes and remaining seconds without zero
            // padding, so 125 gives 2 and 5.
            TextTime.text = string.Format("{0}分{1}秒", lastUseTime / 60, lastUseTime % 60);
        }
    }
}
