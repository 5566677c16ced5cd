/*
 * Coin bar view that shows an amount formatted by GameUtils.PlayerScore2Str and opens the
 * score-coin exchange window from its add button, which is wired once in Awake.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;
using ElmeTia.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI
{
    public class ViewGiftCoinBar : UIViewUnit
    {
        public Text TextCoin;
        public Button BtnAdd;

        void Awake()
        {
            BtnAdd.onClick.AddListener(OnBtnAdd);
        }

        public void SetData(long coin)
        {
            TextCoin.text = GameUtils.PlayerScore2Str(coin);
        }

        private void OnBtnAdd()
        {
            Singleton<UIManager>.Instance.OpenWindow("UI/ExchangeScoreCoin/UIWndExchangeScoreCoin");
        }
    }
}
