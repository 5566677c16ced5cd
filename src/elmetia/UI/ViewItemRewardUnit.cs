/*
 * Shows one reward item: its icon and a label made from the item name, "X" and the formatted
 * count.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;
using ElmeTia.ClientServices;
using ElmeTia.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI
{
    /// <summary>
    /// 物品条目奖励
    /// </summary>
    public class ViewItemRewardUnit : UIViewUnit
    {
        public Image ImageRewardIcon;
        public Text TextCount;

        public void SetData(string itemIDStr, long number)
        {
            SetSprite(itemIDStr);
            TextCount.text = Singleton<ViewFactoryHelpManager>.Instance.GetItemName(itemIDStr) +
                    "X" + GameUtils.PlayerScore2Str(number);
        }

        private void SetSprite(string itemStr)
        {
            var sprite = Singleton<ViewFactoryHelpManager>.Instance.GetItemSprite(itemStr);
            // When no sprite is found, the image keeps whatever sprite it already had.
            if(null != sprite)
            {
                ImageRewardIcon.sprite = sprite;
            }
        }
    }
}
