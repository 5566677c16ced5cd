/*
 * Player header view that shows the head image, a level badge and the nickname, and opens the user
 * info window when tapped. SetUserInfo loads the head sprite from the resource path the config
 * manager gives for the head ID. The badge comes from the item sprite of the VIP config for that
 * level. OnUserInfoChange fills all three from the main user data.
 */
using SysaRix;
using SysaRix.EG_Unity;
using SysaRix.EG_Unity.UI;
using ElmeTia.ClientServices;
using ElmeTia.ConfigData;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI
{
    public class ViewMainUserInfo : UIViewUnit
    {
        public Button BtnUserInfo;
        public Image ImageUserHead;
        public Image ImageUserLv;
        public Text TextUserNickName;

        private void Awake()
        {
            BtnUserInfo.onClick.AddListener(OpenUserInfo);
        }

        public void SetUserInfo(int imageHeadID, int userLv, string nickname)
        {
            Sprite headSprite = ResourceManager.LoadAsset<Sprite>(
                Singleton<GlobalConfigDataManager>.Instance.GetHeadImageResPathByID(imageHeadID));

            // If the load fails, the head keeps the sprite it already had.
            if (null != headSprite)
            {
                ImageUserHead.sprite = headSprite;
            }

            // Level 0 hides the badge. Any other level shows it, even when no config or sprite is
            // found, and in that case the badge keeps its previous sprite.
            if (userLv != 0)
            {
                VIPConfigData vipConfigData = Singleton<GlobalConfigDataManager>.Instance.GetVIPConfigDataByID(userLv);              
                
                if (vipConfigData != null)
                {
                    Sprite lvSprite = Singleton<ViewFactoryHelpManager>.Instance.GetItemSprite(vipConfigData.ItemIDStr);
                    if (null != lvSprite)
                    {
                        ImageUserLv.sprite = lvSprite;
                    }
                    
                }
                ImageUserLv.gameObject.SetActive(true);
            }
            else
            {
                ImageUserLv.gameObject.SetActive(false);
            }

            TextUserNickName.text = nickname;
        }

        private void OpenUserInfo()
        {
            Singleton<UIManager>.Instance.OpenWindow("UI/Home/UIWndMainUserInfo");
        }

        private void OnUserInfoChange()
        {
            // faceID is used as the head ID and memberOrder as the level passed to SetUserInfo.
            SetUserInfo(Singleton<LoginOnlineManager>.Instance.MainUserData.loginSuccess.faceID, 
                Singleton<LoginOnlineManager>.Instance.MainUserData.scoreInfo.memberOrder, 
                Singleton<LoginOnlineManager>.Instance.MainUserData.loginSuccess.nickName);
        }
    }
}
