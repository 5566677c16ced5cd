/*
 * Shows a payment-method choice for one store item. OnOpen receives the item ID, looks up its
 * order entry in StoreModule and fills the name and price labels. Each of the two buttons sends a
 * purchase request for that ID with its own store type and then closes this window. Init wires the
 * buttons only once, and the buttons read the ID that OnOpen stored.
 */
using UnityEngine;
using UnityEngine.UI;

using ElmeTia.Utils;
using ElmeTia.UI;

using SysaRix;
using SysaRix.EG_Unity.UI;
using SysaRix.EG_Debuger;

using ElmeTia.ConfigData;
using ElmeTia.GlobalUI;
using ElmeTia.Module;
using ElmeTia.GameSystem;

using gameServer.login.s2c;
using loginServer.pay.s2c;
using ElmeTia.Store;

namespace ElmeTia.AndroidStroe
{
    public class UIWndSpendWay : UIWndWithSimpleAnim
    {
        [SerializeField]
        private Text m_textName;
        [SerializeField]
        private Text m_textPrice;

        [SerializeField]
        private Button m_btnWXSpend;
        [SerializeField]
        private Button m_btnAliSpend;

        private PayOrderItem m_poi;
        /// <summary>
        /// Stays -1 until OnOpen runs. The buttons send this ID even when no order entry was found
        /// for it.
        /// </summary>
        private int m_poiID = -1;

        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);

            // Assigned after base.OnOpen, so it replaces any layer value set during that call.
            m_uiLayer = 2500;

            // Unboxes the argument, so a null or non-int argument throws here before any lookup.
            m_poiID = (int)arg;
            m_poi = Singleton<ModuleManager>.Instance.GetModule<StoreModule>().GetCanBuyPOIByItemID(m_poiID);

            SetContent();
        }

        protected override void Init()
        {
            if (m_isInit)
            {
                return;
            }

            m_btnWXSpend.onClick.AddListener(OnBtnWXSpend);
            m_btnAliSpend.onClick.AddListener(OnBtnAliSpend);

            m_isInit = true;
        }

        //更新显示
        private void SetContent()
        {
            if (null == m_poi)
            {
                return;
            }

            m_textName.text = m_poi.name;
            m_textPrice.text = string.Format("{0}元", (int)m_poi.price);
        }
        
        //wx pay
        void OnBtnWXSpend()
        {
            Singleton<ModuleManager>.Instance.GetModule<StoreModule>().RealAskToBuyProductWithType(m_poiID, (int)EAndroidStoreType.WX);

            Singleton<UIManager>.Instance.CloseWindow(StoreSetting.UIWndSpendWay);
        }

        //ali pay
        void OnBtnAliSpend()
        {
            Singleton<ModuleManager>.Instance.GetModule<StoreModule>().RealAskToBuyProductWithType(m_poiID, (int)EAndroidStoreType.ALI);

            Singleton<UIManager>.Instance.CloseWindow(StoreSetting.UIWndSpendWay);
        }
    }
}
