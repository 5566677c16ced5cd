/*
 * Gift-pack window whose buy button asks StoreModule to buy the item in PayItemID and then closes
 * the window. Init looks up the module and wires the button only once.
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

namespace ElmeTia.UI
{
    public class UIWndPayGiftPack : UIWndWithSimpleAnim
    {
        /// <summary>
        /// Passed unchanged to StoreModule.AskToBuyProduct as the product to buy.
        /// </summary>
        public int PayItemID;
        public Button BtnBuy;

        private StoreModule m_storeModule;

        protected override void Init()
        {
            if (m_isInit)
            {
                return;
            }

            m_storeModule = Singleton<ModuleManager>.Instance.GetModule<StoreModule>();

            BtnBuy.onClick.AddListener(OnBtnBuy);

            m_isInit = true;
        }

        private void OnBtnBuy()
        {
            m_storeModule.AskToBuyProduct(PayItemID);

            // Closes right after sending the request, without waiting for any purchase result.
            Close(null, true);
        }
    }
}
