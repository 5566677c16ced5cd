/*
 * Drives a benefit-coin reward button with four states. SetBtnState stores the state and swaps the
 * sprite. A click acts on the stored state: ToPay opens the store in Normal mode and Get asks
 * EveryDayGetModule for the reward.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;
using ElmeTia.Module;
using ElmeTia.UI;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI.BenefitScoreCoin
{
	public class ViewVIPGetBtn : SysaRix.EG_Unity.UI.UIViewUnit
	{
        public enum EBtnState
        {
            HasGeted,
            Grey,
            ToPay,
            Get
        }
        /// <summary>
        /// Starts as Get, so a click before any SetBtnState call sends the reward request.
        /// </summary>
        private EBtnState m_state = EBtnState.Get;

        public Image ImageBtn;
        public Sprite SpriteHasGeted;
        public Sprite SpriteGrey;
        public Sprite SpriteToPay;
        public Sprite SpriteGet;

        public Button BtnGet;

        /// <summary>
        /// Awake runs once per component, so the click listener is registered a single time.
        /// </summary>
        private void Awake()
        {
            BtnGet.onClick.AddListener(OnBtnGet);
        }

        /// <summary>
        /// Changes only the sprite; the button stays clickable in every state. OnBtnGet ignores
        /// clicks in HasGeted and Grey.
        /// </summary>
        public void SetBtnState(EBtnState eBtnState)
        {
            m_state = eBtnState;
            if (EBtnState.HasGeted == m_state)
            {
                ImageBtn.sprite = SpriteHasGeted;
            }else if(EBtnState.Grey == m_state)
            {
                ImageBtn.sprite = SpriteGrey;
            }else if(EBtnState.ToPay == m_state)
            {
                ImageBtn.sprite = SpriteToPay;
            }else if(EBtnState.Get == m_state)
            {
                ImageBtn.sprite = SpriteGet;
            }
        }

        private void OnBtnGet()
        {
            if(EBtnState.HasGeted == m_state)
            {
                return;
            }
            else if (EBtnState.Grey == m_state)
            {
                return;
            }
            else if (EBtnState.ToPay == m_state)
            {
                Singleton<UIManager>.Instance.OpenWindow("UI/Store/UIWndStore", UIWndStore.EUIStateType.Normal);
            }
            else if (EBtnState.Get == m_state)
            {
                Singleton<ModuleManager>.Instance.GetModule<EveryDayGetModule>().AskGetBenefitScoreCoin();
            }
        }
    }
}
