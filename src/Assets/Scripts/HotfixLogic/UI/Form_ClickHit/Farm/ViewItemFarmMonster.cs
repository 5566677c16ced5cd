/*
 * Represents one monster in the shop list. It shows the monster's sprite and, when the user's
 * memberOrder is below the monster's buyVip, a lock overlay with the name of the required VIP
 * level. Clicking posts MSG_ItemClick with the monster and this item's transform, which
 * ViewSVAllMonster observes to move its selector.
 */
using EG_Unity.MessageSys;
using ElmeTia.ClientServices;
using ElmeTia.ConfigData;
using loginServer;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI.Farm
{
    public class ViewItemFarmMonster : SysaRix.EG_Unity.UI.UIViewUnit
    {
        #region MSG
        /// <summary>
        /// Payload order is args[0] the Monster and args[1] the clicked item's Transform; observers
        /// index the arguments that way.
        /// </summary>
        public const string MSG_ItemClick = "Farm.ViewItemFarmMonster.MSG_ItemClick";
        #endregion

        #region Property
        [SerializeField]
        Button m_btnClick;
        [SerializeField]
        GameObject m_lockGO;
        [SerializeField]
        Image m_imageMonster;
        [SerializeField]
        Text m_textLock;

        public int FarmMonsterID;
        public loginServer.farm.s2c.Monster Monster;
        bool m_isBuyLock;
        #endregion

        #region Method
        void Awake()
        {
            m_btnClick.onClick.AddListener(OnBtnClick);
        }

        public void SetData(loginServer.farm.s2c.Monster monster)
        {
            Monster = monster;
            FarmMonsterID = Monster.id;
            m_imageMonster.sprite = GlobalConfigDataManager.Instance.FarmGameConfig.GetMonsterSpriteByID(Monster.id);
            // Same rule as the info view: the item is unlocked when memberOrder is at least
            // buyVip.
            if(LoginOnlineManager.Instance.MainUserData.scoreInfo.memberOrder >= Monster.buyVip)
            {
                m_isBuyLock = false;
                m_lockGO.gameObject.SetActive(false);
                m_textLock.gameObject.SetActive(false);
            }
            else
            {
                m_isBuyLock = true;
                m_lockGO.gameObject.SetActive(true);
                m_textLock.gameObject.SetActive(true);
                VIPConfigData vipCD = GlobalConfigDataManager.Instance.GetVIPConfigDataByID(Monster.buyVip);
                if(null != vipCD)
                {
                    // The lock text is built from the VIP config's item name; without a config the
                    // text keeps its previous value.
                    m_textLock.text = string.Format("{0}可购买", ViewFactoryHelpManager.Instance.GetItemName(vipCD.ItemIDStr));
                }
            }
        }

        /// <summary>
        /// Public so the list can call it to preselect its first item; it posts the message for
        /// locked items too.
        /// </summary>
        public void OnBtnClick()
        {
            this.PostTypeMessage(MSG_ItemClick, Monster, this.transform);
        }
        #endregion
    }
}
