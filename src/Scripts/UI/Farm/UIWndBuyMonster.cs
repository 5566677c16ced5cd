/*
 * Buy-monster window for one farm hole. The opener passes the hole ID as the argument, and the
 * window fills the all-monster scroll view. While open, it listens for item-click messages and
 * sends the clicked monster, together with the remembered hole ID, to the info view. The observer
 * is added in OnOpen and removed in OnClose, so each open/close pair holds one subscription.
 */
using UnityEngine;

using SysaRix;
using SysaRix.EG_Unity.UI;


namespace ElmeTia.UI.Farm
{
    public class UIWndBuyMonster : UIWndWithSimpleAnim
    {
        #region mono method
        [SerializeField]
        ViewSVAllMonster m_vSVAllMonster;
        [SerializeField]
        ViewFarmMonsterInfo m_vFarmMonsterInfo;
        #endregion

        int m_askBuyHoleID;

        #region extend method
        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);

            // The open argument must be a boxed int. A null or any other type throws here, before
            // the click observer is registered.
            m_askBuyHoleID = (int)arg;

            // 添加事件监听
            MessageCenterExtensions.AddTypeObserver("Farm.ViewItemFarmMonster.MSG_ItemClick", OnItemFarmMonsterClick);

            SetData();
        }

        protected override void OnClose(object arg = null)
        {
            base.OnClose(arg);
            // 移除事件监听
            MessageCenterExtensions.RemoveTypeObserver("Farm.ViewItemFarmMonster.MSG_ItemClick", OnItemFarmMonsterClick);
        }

        #endregion

        #region inner method

        private void SetData()
        {
            m_vSVAllMonster.SetData();
        }

        private void OnItemFarmMonsterClick(params object[] args)
        {
            // If the first message argument is not a Monster, `as` yields null, and that null is
            // passed on to the info view.
            var farmMonster = args[0] as loginServer.farm.s2c.Monster;
            ShowFarmMonsterInfo(farmMonster);
        }

        /// <summary>
        /// 显示Item具体信息
        /// </summary>
        private void ShowFarmMonsterInfo(loginServer.farm.s2c.Monster monster)
        {
            m_vFarmMonsterInfo.SetData(monster, m_askBuyHoleID);
        }

        #endregion
    }
}
