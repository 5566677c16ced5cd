/*
 * Runs a store window with two tabs, Normal and YH, each a list of product views keyed by
 * PayItemID. A product view is shown only when StoreModule returns a purchasable pay order item
 * for its ID. The chosen tab lives in StoreModule.StoreState, not in the window. OnOpen takes the
 * tab from arg, using Normal when arg is null, subscribes to the module's pay-order query event
 * and calls ShowStateStore. ShowStateStore runs again on every such event, falling back to Normal
 * and hiding the YH switch whenever no YH product is available. Tab buttons and product buttons
 * call back into this window through UIManager.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;
using ElmeTia.ClientServices;
using ElmeTia.UI.SimpleUserInfo;
using ElmeTia.Utils;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ElmeTia.Module;
using System;
using System.Collections.Generic;
using loginServer.pay.s2c;
namespace ElmeTia.UI
{
    public class UIWndStore : UIWndWithSimpleAnim
    {
        public enum EUIStateType
        {
            Normal = 0,
            YH = 1,
        }

        public ViewSwitchShowBtn BtnSwitchN;
        public ViewSwitchShowBtn BtnSwitchYH;

        public GameObject ViewNormalStoreGO;
        public List<ViewItemSP_A> NormalAllViewItemSP_A;
        public GameObject ViewYHStoreGO;
        public List<ViewItemSP_A> YHAllViewItemSP_A;

        private StoreModule m_storeModule;

        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);

            // Any non-null arg is unboxed to EUIStateType, so a boxed value of another type would
            // throw at the cast.
            if (null == arg)
            {
                arg = EUIStateType.Normal;
            }

            // Removing before adding keeps a single subscription if the window is opened again
            // without OnClose in between.
            m_storeModule.OnQueryPayOrderItemEvent.RemoveListener(OnRefreshQueryPayOrderItem);
            m_storeModule.OnQueryPayOrderItemEvent.AddListener(OnRefreshQueryPayOrderItem);

            // Stored first, but ShowStateStore may still override it with Normal.
            m_storeModule.StoreState = (EUIStateType)arg;
            // 主动调用更新商品显示
            ShowStateStore(m_storeModule.StoreState);
        }


        protected override void OnClose(object arg = null)
        {
            m_storeModule.OnQueryPayOrderItemEvent.RemoveListener(OnRefreshQueryPayOrderItem);
            base.OnClose(arg);
        }

        protected override void Init()
        {
            if (m_isInit)
            {
                return;
            }
            m_storeModule = Singleton<ModuleManager>.Instance.GetModule<StoreModule>();

            // Tags each switch button with the tab it asks ShowStateStore to show when clicked.
            BtnSwitchN.UIState = EUIStateType.Normal;
            BtnSwitchYH.UIState = EUIStateType.YH;

            m_isInit = true;
        }

        private void ShowNormalStore()
        {
            // A view with no purchasable match is hidden rather than shown empty.
            for (int allCount = NormalAllViewItemSP_A.Count, i = 0; i < allCount; i++)
            {
                // N商品展示对应itemID，在服务器数据中能够找到，此时显示对应商品
                PayOrderItem item = m_storeModule.GetCanBuyPOIByItemID(NormalAllViewItemSP_A[i].PayItemID);
                if (null != item)
                {
                    NormalAllViewItemSP_A[i].gameObject.SetActive(true);
                }
                else
                {
                    NormalAllViewItemSP_A[i].gameObject.SetActive(false);
                }
            }

            // The other tab's view is hidden and its button set to unselected before this tab is
            // shown.
            ViewYHStoreGO.gameObject.SetActive(false);
            BtnSwitchYH.SetShowState(false);

            ViewNormalStoreGO.gameObject.SetActive(true);
            BtnSwitchN.SetShowState(true);
        }

        private void ShowYHStore()
        {
            for (int allCount = YHAllViewItemSP_A.Count, i = 0; i < allCount; i++)
            {
                // YH商品展示对应itemID，在服务器数据中能够找到，此时显示对应商品
                PayOrderItem item = m_storeModule.GetCanBuyPOIByItemID(YHAllViewItemSP_A[i].PayItemID);
                if (null != item)
                {
                    YHAllViewItemSP_A[i].gameObject.SetActive(true);
                }
                else
                {
                    YHAllViewItemSP_A[i].gameObject.SetActive(false);
                }
            }

            ViewNormalStoreGO.gameObject.SetActive(false);
            BtnSwitchN.SetShowState(false);

            ViewYHStoreGO.gameObject.SetActive(true);
            BtnSwitchYH.SetShowState(true);
        }

        /// <summary>
        /// Besides answering, this also sets the visibility of every YH product view the same way
        /// ShowYHStore does. So it has visible effects even when the Normal tab ends up shown.
        /// </summary>
        private bool HasYHProduct()
        {
            int curDisItemCount = 0;

            for (int allCount = YHAllViewItemSP_A.Count, i = 0; i < allCount; i++)
            {
                // YH商品展示对应itemID，在服务器数据中能够找到，此时显示对应商品
                PayOrderItem item = m_storeModule.GetCanBuyPOIByItemID(YHAllViewItemSP_A[i].PayItemID);
                if (null != item)
                {
                    YHAllViewItemSP_A[i].gameObject.SetActive(true);
                    curDisItemCount++;
                }
                else
                {
                    YHAllViewItemSP_A[i].gameObject.SetActive(false);
                }
            }

            return 0 < curDisItemCount ? true : false;
        }

        /// <summary>
        /// The received list is ignored. Visibility is recomputed through GetCanBuyPOIByItemID for
        /// the tab stored in the module.
        /// </summary>
        private void OnRefreshQueryPayOrderItem(List<PayOrderItem> list)
        {
            ShowStateStore(m_storeModule.StoreState);
        }


        /// <summary>
        /// Example: a request for YH when no YH view finds a purchasable item hides the YH switch,
        /// stores Normal and shows the Normal tab.
        /// </summary>
        public void ShowStateStore(EUIStateType uiState)
        {
            if (!HasYHProduct())
            {
                BtnSwitchYH.gameObject.SetActive(false);
                m_storeModule.StoreState = EUIStateType.Normal;
            }
            else
            {
                BtnSwitchYH.gameObject.SetActive(true);
                m_storeModule.StoreState = uiState;
            }
            SysaRix.EG_Debuger.DebugHelper.Log("UIWndStore, UIState: {0}", m_storeModule.StoreState.ToString()); 


            // Normal
            if (EUIStateType.Normal == m_storeModule.StoreState)
            {
                ShowNormalStore();
            }
            // YH
            else
            {
                ShowYHStore();
            }
        }


        /// <summary>
        /// Entry point used by ViewItemSP_A buttons, which find this window through UIManager.
        /// </summary>
        public void AskToBuyProduct(int poiID)
        {
            m_storeModule.AskToBuyProduct(poiID);
        }
    }
}
