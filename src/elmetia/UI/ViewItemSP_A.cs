/*
 * Shows one store product entry, carrying the PayItemID that UIWndStore uses to decide whether the
 * entry is visible. SetData shows a formatted score. A click forwards a purchase of PayItemID to
 * the store window found through UIManager.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;
using ElmeTia.ClientServices;
using ElmeTia.Utils;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


namespace ElmeTia.UI
{
    public class ViewItemSP_A : UIViewUnit
    {
        public int PayItemID;
        public Text TextScoreCoin;
        public Button BtnBuy;

        /// <summary>
        /// Wired in Awake, so the listener is added once for each object's lifetime.
        /// </summary>
        private void Awake()
        {
            BtnBuy.onClick.AddListener(OnBuy);
        }

        public void SetData(long scoreCoin)
        {
            TextScoreCoin.text = GameUtils.PlayerScore2Str(scoreCoin);
        }

        private void OnBuy()
        {
            (Singleton<UIManager>.Instance.GetUI("UI/Store/UIWndStore") as UIWndStore).AskToBuyProduct(PayItemID);
        }
    }
}
