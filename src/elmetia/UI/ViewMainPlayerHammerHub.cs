/*
 * Shows the main player's hammer image and bullet multiple, and lets the player step the multiple
 * with previous and next buttons, either by tapping or by holding. Awake hides the switch effect
 * and hooks each button's click plus its pointer down and up events. A press records the direction
 * in m_PreOrNext, and FixedUpdate repeats the step while the button is held. Each step asks the
 * GameplayBasicGame main player to change the multiple, then redraws through SetHammerInfo.
 * SetHammerInfo must run before any step, because the redraw reads the multiple from the stored
 * m_gameplay.
 */
namespace ElmeTia.UI
{
    using DG.Tweening;
    using UnityEngine;
    using UnityEngine.UI;
    using UnityEngine.EventSystems;
    using XLua;

    public class ViewMainPlayerHammerHub : SysaRix.EG_Unity.UI.UIViewUnit
    {
        [SerializeField]
        private UnityEngine.UI.Button m_uiBtnPre;
        [SerializeField]
        private UnityEngine.UI.Button m_uiBtnNext;
        [SerializeField]
        private UnityEngine.UI.Image m_hammerImage;
        [SerializeField]
        private UnityEngine.UI.Text m_bulletMult;
        public Animator AnimatorSwitchFX;
        private Vector3 ScaleA = new Vector3(1.3f, 1.3f, 1.0f);

        private int m_PreOrNext = 0;//0-none,1-pre,2-next
        /// <summary>
        /// Seconds the button has been held since the last repeat; it is -1 while nothing is
        /// pressed, and resets to 0 on a press and after each repeat.
        /// </summary>
        private float m_PNDownTime = -1.0f;
        private ElmeTia.Game.IGameplay m_gameplay;

        private void Awake()
        {
            AnimatorSwitchFX.gameObject.SetActive(false);

            m_uiBtnPre.onClick.AddListener(OnBtnPre);
            SysaRix.EG_Unity.UI.UIEventTrigger.Get(m_uiBtnPre.gameObject).OnDownEvent += OnBtnPreDown;
            SysaRix.EG_Unity.UI.UIEventTrigger.Get(m_uiBtnPre.gameObject).OnUpEvent += OnBtnPreUp;

            m_uiBtnNext.onClick.AddListener(OnBtnNext);
            SysaRix.EG_Unity.UI.UIEventTrigger.Get(m_uiBtnNext.gameObject).OnDownEvent += OnBtnNextDown;
            SysaRix.EG_Unity.UI.UIEventTrigger.Get(m_uiBtnNext.gameObject).OnUpEvent += OnBtnNextUp;
        }

        private void FixedUpdate()
        {
            if (this.m_PreOrNext == 0)
                return;
            m_PNDownTime += UnityEngine.Time.fixedDeltaTime;
            // Example: at a 0.02 s fixed step, 25 ticks reach 0.5 s and fire one step; the timer
            // then restarts at 0, so a held button steps about twice per second. Releasing it over
            // the button also raises the Button's normal click, which steps once more.
            if (0.5f > m_PNDownTime)
                    return;
            if (1 == this.m_PreOrNext)
                OnBtnPre();
            else if (2 == this.m_PreOrNext)
                OnBtnNext();
            m_PNDownTime = 0.0f;
        }

        public void SetHammerInfo(ElmeTia.Game.IGameplay gameplay, int hammerKindID, int bulletMult)
        {
            m_gameplay = gameplay;
            // Both step buttons are visible only while the main player is allowed to change the
            // multiple.
            m_uiBtnPre.gameObject.SetActive(m_gameplay.IMainGamePlayer.IsCanChangeMult());
            m_uiBtnNext.gameObject.SetActive(m_gameplay.IMainGamePlayer.IsCanChangeMult());
            ElmeTia.ConfigData.HammerConfigData hammerConfigData = null;
            // If the hammer kind has no config entry, the previous sprite stays.
            if (SysaRix.Singleton<ClientServices.GlobalConfigDataManager>.Instance.HammerConfigDataMaps.TryGetValue(hammerKindID, out hammerConfigData))
            {
                var resPath = hammerConfigData.ImagePath;
                var sp = SysaRix.EG_Unity.ResourceManager.LoadAsset<Sprite>(resPath, true);
                m_hammerImage.sprite = sp;
            }
            m_bulletMult.text = Utils.GameUtils.HammerMult2Str(bulletMult);
        }

        //切换锤子charge
        private void OnBtnPre()
        {
            var isSucess = SysaRix.Singleton<GameplayBasicGame>.Instance.MainPlayer.PreBulletMultiple();
            if (isSucess)
                this.ShowSwitchFX();
            // The hammer kind comes from the main user's VIP level (memberOrder), and the info is
            // redrawn even when the step failed.
            var MainHammerID = SysaRix.Singleton<ClientServices.GlobalConfigDataManager>.Instance.GetHammerKindIDByVIPLv(SysaRix.Singleton<ClientServices.RoomContextManager>.Instance.MainUserInfo.memberOrder);
            this.SetHammerInfo(this.m_gameplay, MainHammerID, m_gameplay.IMainGamePlayer.GetBulletMultiple());
        }

        //切换锤子charge
        private void OnBtnNext()
        {
            var isSucess = SysaRix.Singleton<GameplayBasicGame>.Instance.MainPlayer.NextBulletMultiple();
            if (isSucess)
                this.ShowSwitchFX();
            var MainHammerID = SysaRix.Singleton<ClientServices.GlobalConfigDataManager>.Instance.GetHammerKindIDByVIPLv(SysaRix.Singleton<ClientServices.RoomContextManager>.Instance.MainUserInfo.memberOrder);
            this.SetHammerInfo(this.m_gameplay, MainHammerID, m_gameplay.IMainGamePlayer.GetBulletMultiple());
        }

        private void ShowSwitchFX()
        {
            AnimatorSwitchFX.gameObject.SetActive(true);
            AnimatorSwitchFX.Play("Anim_SwitchFX");
            // Pops the hammer image to ScaleA in 0.15 s and back in 0.1 s while the effect
            // animation plays.
            DOTween.Sequence().Append(m_hammerImage.transform.DOScale(ScaleA, 0.15f)).Append(m_hammerImage.transform.DOScale(Vector3.one, 0.1f));
        }

        private void OnBtnPreDown(UnityEngine.EventSystems.PointerEventData eventData)
        {
            this.m_PreOrNext = 1;
            this.m_PNDownTime = 0.0f;
        }

        private void OnBtnPreUp(UnityEngine.EventSystems.PointerEventData eventData)
        {
            this.m_PreOrNext = 0;
            this.m_PNDownTime = -1.0f;
        }

        private void OnBtnNextDown(UnityEngine.EventSystems.PointerEventData eventData)
        {
            this.m_PreOrNext = 2;
            this.m_PNDownTime = 0.0f;
        }

        private void OnBtnNextUp(UnityEngine.EventSystems.PointerEventData eventData)
        {
            this.m_PreOrNext = 0;
            this.m_PNDownTime = -1.0f;
        }

    }
}
