/*
 * Coin bar view that shows an amount formatted by GameUtils.PlayerScore2Str; its add button, wired
 * in Awake, asks the store module to open the store in the Normal state.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;
using ElmeTia.Module;
using ElmeTia.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI
{
    public class ViewScoreCoinBar : UIViewUnit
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
            Singleton<ModuleManager>.Instance.GetModule<StoreModule>().AskOpenUI(UIWndStore.EUIStateType.Normal);
        }
    }
}
