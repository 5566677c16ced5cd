/*
 * A window that shows how many benefit score coins the player will get and lets them claim them.
 * Init runs once and caches the exchange module and wires the button, and OnOpen fills in the
 * amount each time the window opens. A click subscribes to the award response before sending the
 * request, so the reply cannot arrive unheard. The response handler unsubscribes itself, shows the
 * gained coins only when the code is 0 and closes the window either way.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;
using gameServer.exchange.s2c;
using ElmeTia.ClientServices;
using ElmeTia.GlobalUI;
using ElmeTia.Module;
using UnityEngine;
using UnityEngine.UI;
using ElmeTia.Utils;

namespace ElmeTia.UI
{
    public class UIWndBenefitScoreCoin : UIWndWithSimpleAnim
    {
        public Text TextBenefitScoreCoin;
        public Button BtnGetBenefit;
        
        private GameExchangeModule m_gameExchangeM;

        #region ctor

        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);

            TextBenefitScoreCoin.text = GameUtils.Number2Str(m_gameExchangeM.GetBenefitsScoreCoinWillGet());
        }
        
        protected override void Init()
        {
            // Guards against adding a second click listener when Init runs again.
            if (m_isInit)
            {
                return;
            }
            
            m_gameExchangeM = Singleton<ModuleManager>.Instance.GetModule<GameExchangeModule>();
            
            BtnGetBenefit.onClick.AddListener(OnGetClick);

            m_isInit = true;
        }

        #endregion
        
        private void OnGetClick()
        {
            m_gameExchangeM.OnRsqDoVipScoreAwardEvent.AddListener(OnGetBenefitScoreCoin);
            m_gameExchangeM.AskDoVipScoreAward(
                GameExchangeModule.EAwardType.BenefitScoreCoin, 
                Singleton<LoginOnlineManager>.Instance.MainUserData.scoreInfo.memberOrder);
        }

        private void OnGetBenefitScoreCoin(DoVipScoreAward doVipScoreAward)
        {
            // One-shot subscription: removing it here means each click gets exactly one handling
            // of one reply.
            m_gameExchangeM.OnRsqDoVipScoreAwardEvent.RemoveListener(OnGetBenefitScoreCoin);
            if (doVipScoreAward.code == 0)
            {
                UIAPI.ShowGetItems(new UIwidgetGetItems.ItemsInfo()
                {
                    ScoreCoin = doVipScoreAward.score
                });
            }
            
            Singleton<UIManager>.Instance.CloseWindow("UI/BasicGame/UIWndBenefitScoreCoin");
        }
    }
    
}
