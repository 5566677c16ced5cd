/*
 * Runs a reward popup. Given an ItemsInfo, it passes the four values to VRewards, plays the item
 * sound and asks UIManager to close it by name after 1.5 seconds. A missing or wrong argument logs
 * an error and closes it at once.
 */
using SysaRix;
using SysaRix.EG_Debuger;
using SysaRix.EG_Unity.UI;
using ElmeTia.ClientServices;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ElmeTia.UI
{
    public class UIwidgetGetItems : UIWidget
    {
        public ViewRewardsShow VRewards;

        /// <summary>
        /// A caller sets only the fields that were gained; the rest keep -1.
        /// </summary>
        public class ItemsInfo
        {
            public long ScoreCoin = -1;
            public int VIPLv = -1;
            public int VIPDays = -1;
            public long GiftCoin = -1;
        }

        //默认无值则设为-1，-1的不显示。
        ItemsInfo m_itemsInfo;
        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);

            m_itemsInfo = (arg as ItemsInfo);
            if (null == m_itemsInfo)
            {
                DebugHelper.LogError("m_itemsInfo error, is null");
                // Returning here skips the display, the sound and the timed close.
                this.Close(null, true);
                return;
            }

            this.VRewards.SetData(m_itemsInfo.ScoreCoin, m_itemsInfo.VIPLv, m_itemsInfo.VIPDays, m_itemsInfo.GiftCoin);

            this.StartCoroutine(WaitClose(1.5f));

            ClientServices.AudioManager.Instance.PlaySoundEffect(ClientServices.AudioManager.Instance.GetItmes);
        }

        IEnumerator WaitClose(float waitTime)
        {
            yield return new WaitForSeconds(waitTime);
            UIManager.Instance.CloseWindow(this.name);
        }
    }
}
