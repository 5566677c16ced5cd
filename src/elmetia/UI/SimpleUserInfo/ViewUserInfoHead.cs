/*
 * Sets a user's head image and VIP badge. The head sprite is loaded from the resource path that
 * config gives for the head ID. A non-zero level looks up its VIP config item and shows that
 * item's sprite as the badge.
 */
using SysaRix;
using SysaRix.EG_Unity;
using SysaRix.EG_Unity.UI;
using ElmeTia.ClientServices;
using ElmeTia.ConfigData;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI.SimpleUserInfo
{
    public class ViewUserInfoHead : UIViewUnit
    {
        public Image ImageUserHead;
        public Image ImageUserLv;

        public void SetUserInfo(int imageHeadID, int userLv)
        {
            var sprite = SysaRix.EG_Unity.ResourceManager.LoadAsset<Sprite>(Singleton<GlobalConfigDataManager>.Instance.GetHeadImageResPathByID(imageHeadID), false);
            // If the load returns null, the previous head sprite is kept.
            if (null != sprite)
            {
                ImageUserHead.sprite = sprite;
            }

            // A level of 0 hides the badge. Any other level shows it even when the config entry or
            // sprite is missing, and in that case the badge keeps its previous sprite.
            if (userLv != 0)
            {
                VIPConfigData vipConfigData = Singleton<GlobalConfigDataManager>.Instance.GetVIPConfigDataByID(userLv);
                if (vipConfigData != null)
                {
                    Sprite userLvImage = Singleton<ViewFactoryHelpManager>.Instance.GetItemSprite(vipConfigData.ItemIDStr);
                    if (null != userLvImage)
                    {
                        ImageUserLv.sprite = userLvImage;
                    }
                }
                ImageUserLv.gameObject.SetActive(true);
            }
            else
            {
                ImageUserLv.gameObject.SetActive(false);
            }
        }
        
    }
}
