/*
 * One VIP salary row. It shows a coin amount and a button whose sprite and click behaviour depend
 * on its EBtnState. ViewVIPSalary sets VIPLv, the amount and the state; a click then either does
 * nothing, sends the player to the store, or asks EveryDayGetModule to claim the salary for VIPLv.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;
using ElmeTia.Module;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI {
    public class ViewItemVIPSalary : UIViewUnit {
        /// <summary>
        /// Set by ViewVIPSalary.Show and sent with the claim request.
        /// </summary>
        public int VIPLv;

        public Text TextScoreCoinGet;

        public Image ImageBtn;
        public Sprite SpriteHasGeted;
        public Sprite SpriteGrey;
        public Sprite SpriteToPay;
        public Sprite SpriteGet;

        public Button BtnGet;

        public enum EBtnState {
            HasGeted,
            Grey,
            ToPay,
            Get
        }
        /// <summary>
        /// Until SetBtnState is called, a click sends a claim request.
        /// </summary>
        EBtnState m_state = EBtnState.Get;

        private void Awake() {
            BtnGet.onClick.AddListener(OnBtnGet);
        }

        /// <summary>
        /// Records the state for OnBtnGet and swaps the button sprite to match it.
        /// </summary>
        public void SetBtnState(EBtnState eBtnState) {
            m_state = eBtnState;
            if (EBtnState.HasGeted == m_state) {
                ImageBtn.sprite = SpriteHasGeted;
            }
            else if (EBtnState.Grey == m_state) {
                ImageBtn.sprite = SpriteGrey;
            }
            else if (EBtnState.ToPay == m_state) {
                ImageBtn.sprite = SpriteToPay;
            }
            else if (EBtnState.Get == m_state) {
                ImageBtn.sprite = SpriteGet;
            }
        }

        public void SetData(long scoreCoin) {
            TextScoreCoinGet.text = ElmeTia.Utils.GameUtils.Number2Str(scoreCoin);
        }

        /// <summary>
        /// HasGeted and Grey ignore the click, ToPay leaves for the store, and Get sends the claim.
        /// </summary>
        void OnBtnGet() {
            if (EBtnState.HasGeted == m_state) {
                return;
            }
            else if (EBtnState.Grey == m_state) {
                return;
            }
            else if (EBtnState.ToPay == m_state) {
                Singleton<ModuleManager>.Instance.GetModule<StoreModule>().AskOpenUI(UIWndStore.EUIStateType.Normal);
                // The daily-rewards window is closed so the store shows in its place.
                Singleton<UIManager>.Instance.CloseWindow("UI/EveryDayGet/UIWndEveryDayGet");
            }
            else if (EBtnState.Get == m_state) {
                Singleton<ModuleManager>.Instance.GetModule<EveryDayGetModule>().AskGetVIPSalary(VIPLv);
            }
        }
    }
}
