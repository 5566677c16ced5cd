/*
 * Builds the list of reward rows for a mail. Each call clears ContentT and then adds up to three
 * ViewItemRewardUnit rows from the prefab, in the order gold, VIP, gift coin, skipping any reward
 * whose amount is not positive.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;
using ElmeTia.ClientServices;
using UnityEngine;

namespace ElmeTia.UI
{
    /// <summary>
    /// 物品奖励展示视图
    /// </summary>
    public class ViewRewardsShow : UIViewUnit
    {
        public GameObject UIItemPrefab;
        public Transform ContentT;

        public void SetData(long gold, int vipLv, int vipDays, long giftCoin)
        {
            LoadRewards(gold, vipLv, vipDays, giftCoin);
        }

        private void LoadRewards(long gold, int vipLv, int vipDays, long giftCoin)
        {
            // Clearing first keeps rows from an earlier mail from piling up when the view is
            // reused.
            RemoveAllRewards();
            //物品奖励
            if(0 < gold)
            {
                AddReward(GlobalConfigDataManager.GetItemScoreCoinID(), gold);
            }
            //vip天数
            if(0 < vipDays && 0 < vipLv)
            {
                var vipConfigData = Singleton<GlobalConfigDataManager>.Instance.GetVIPConfigDataByID(vipLv);
                if(null != vipConfigData)
                {
                    AddReward(vipConfigData.ItemIDStr, vipDays);
                }
            }
            //礼券
            if(0 < giftCoin)
            {
                AddReward(GlobalConfigDataManager.GetItemGiftCoinID(), giftCoin);
            }
        }

        private void AddReward(string itemIDStr, long number)
        {
            GameObject go = GameObject.Instantiate(UIItemPrefab) as GameObject;
            // Passing false keeps the prefab's local layout under ContentT.
            go.transform.SetParent(ContentT, false);
            go.SetActive(true);

            ViewItemRewardUnit viewUnit = go.GetComponent<ViewItemRewardUnit>();
            viewUnit.SetData(itemIDStr, number);
        }

        private void RemoveAllRewards()
        {
            SysaRix.EG_Unity.Utils.GameObjectUtils.DelAllChilds(ContentT);
        }
    }
}
