/*
 * Shows the details of one farm monster offered for a given hole and lets the player buy it.
 * SetData fills the texts and shows the buy button only when the user's memberOrder reaches the
 * monster's buyVip. It also swaps in a pooled monster model under m_mosnterViewT. Pressing buy
 * subscribes OnRsqBuyMonster to the farm module's buy-response event before sending the request,
 * and the handler unsubscribes itself on the first response, closing the buy window on RC_OK.
 * SetData must run before the button is pressed, because the request uses the monster and hole IDs
 * it stores.
 */
using SysaRix;
using SysaRix.EG_Unity.RecyclablePool;
using SysaRix.EG_Unity.UI;
using SysaRix.EG_Unity.Utils;
using EG_Unity.MessageSys;
using ElmeTia.ClientServices;
using ElmeTia.ConfigData;
using ElmeTia.Module;
using ElmeTia.Utils;
using loginServer;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI.Farm
{
    public class ViewFarmMonsterInfo : UIViewUnit
    {
        #region Property
        [SerializeField]
        Text m_textMonsterName;
        [SerializeField]
        Transform m_mosnterViewT;
        [SerializeField]
        Text m_textBasicW;
        [SerializeField]
        Text m_textMaxW;
        [SerializeField]
        Text m_textBuyLevel;
        [SerializeField]
        Text m_textFreeLimit;
        [SerializeField]
        Text m_textBuyPrice;
        [SerializeField]
        Button m_btnBuy;

        GameObject m_UIMonsterGO;
        int m_holeID;
        /// <summary>
        /// Stays -1 until SetData runs; OnBtnBuy sends whatever value is held here.
        /// </summary>
        int m_curFarmMonsterID = -1;
        bool m_isCanBuy;
        #endregion

        #region Method
        void Awake()
        {
            m_btnBuy.onClick.AddListener(OnBtnBuy);
        }

        public void SetData(loginServer.farm.s2c.Monster monster, int holeID)
        {
            m_holeID = holeID;
            m_textMonsterName.text = monster.name;
            m_textBasicW.text = monster.baseWeight + "";
            m_textMaxW.text = monster.maxWeight + "";
            // A plain comparison: with memberOrder 3, a monster with buyVip 3 can be bought and
            // one with buyVip 4 cannot.
            if (LoginOnlineManager.Instance.MainUserData.scoreInfo.memberOrder >= monster.buyVip)
            {
                m_isCanBuy = true;
            }
            else
            {
                m_isCanBuy = false;
            }
            m_btnBuy.gameObject.SetActive(m_isCanBuy);
            // The required level's name comes from the item of the VIP config for buyVip; if no
            // config exists, m_textBuyLevel keeps its previous text.
            VIPConfigData vipCD = GlobalConfigDataManager.Instance.GetVIPConfigDataByID(monster.buyVip);
            if (null != vipCD)
            {
                m_textBuyLevel.text = ViewFactoryHelpManager.Instance.GetItemName(vipCD.ItemIDStr);
            }
            m_textBuyPrice.text = GameUtils.Number2Str(monster.price);
            // The previous model goes back to the pool before the field is overwritten, so
            // repeated SetData calls do not pile earlier models up under the view root.
            ReleaseUIMonsterView();
            m_UIMonsterGO = GlobalConfigDataManager.Instance.FarmGameConfig.GetUIMonsterGOByID(monster.id);
            if(null != m_UIMonsterGO)
            {
                // Passing false keeps the model's local layout relative to the view root instead
                // of preserving its old world position.
                m_UIMonsterGO.transform.SetParent(m_mosnterViewT, false);
                m_UIMonsterGO.GetComponent<UIViewMonster>().PlayIdleAnim();
            }
            m_curFarmMonsterID = monster.id;
        }
        
        void ReleaseUIMonsterView()
        {
            if(null != m_UIMonsterGO)
            {
                ViewFactory.ReleaseView(m_UIMonsterGO.GetComponent<IRecyclerViewObject>());
            }
        }

        void OnBtnBuy()
        {
            // The listener is attached before the request is sent, so a response that arrives at
            // once is still caught.
            Singleton<ModuleManager>.Instance.GetModule<FarmModule>().OnRsqBuyMonsterEvent.AddListener(OnRsqBuyMonster);
            Singleton<ModuleManager>.Instance.GetModule<FarmModule>().BuyMonster(m_curFarmMonsterID, m_holeID);
        }

        void OnRsqBuyMonster(loginServer.farm.s2c.BuyMonster buyMonster)
        {
            // Removed on the first response whatever its code, so after a failed purchase another
            // press is needed to listen again.
            Singleton<ModuleManager>.Instance.GetModule<FarmModule>().OnRsqBuyMonsterEvent.RemoveListener(OnRsqBuyMonster);
            if(buyMonster.code == loginServer.farm.s2c.BuyMonster.RetCode.RC_OK)
            {
                Singleton<UIManager>.Instance.CloseWindow("UI/Farm/UIWndBuyMonster");
            }
        }
        #endregion
    }
}
