/*
 * Home screen page that connects its buttons to windows, modules and game entry, and shows or
 * hides two gift-pack buttons according to the store module's pay-order query. Init runs once: it
 * caches the store module and adds the click listeners. Each OnOpen resets the table and chair
 * fields, clears any pending entry coroutine, subscribes again to the store query event, and
 * refreshes the gift packs and the mail red dot. While the page is enabled, a user-data change
 * starts the same gift-pack refresh. The three entry buttons share one coroutine slot, so only one
 * delayed entry can be pending at a time.
 */
using SysaRix;
using SysaRix.EG_Debuger;
using SysaRix.EG_Unity.UI;
using ElmeTia.ClientServices;
using ElmeTia.ConfigData;
using ElmeTia.Module;
using loginServer.pay.s2c;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI
{
    public class UIHomePage : UIPage
    {
        // 快速开始游戏
        public Button            UIBtn_QuickStartGame;

        public Button            BtnMailBox;
        public Button            BtnSetting;
        public Button            BtnStore;
        public Button            BtnSafeBox;
        public Button            BtnExchangeScoreCoin;
        public Button            BtnEveryDayGet;
        public Button            BtnVIPInfos;
        public Button            BtnAllActivity;

        public Button            BtnFirstPay;
        public Button            BtnNewPlayerBuy;

        /// <summary>
        /// These quick-entry buttons call EnterGame with numbers 1, 2 and 3 and node IDs 100, 101
        /// and 102.
        /// </summary>
        public Button            BtnEnter01;
        public Button            BtnEnter02;
        public Button            BtnEnter03;

        public Button            BtnClimbTower;
        public Button            BtnFarm;

        /// <summary>
        /// Their text is parsed into the GlobalConfig test table and chair when quick start is
        /// pressed.
        /// </summary>
        public InputField        UIIF_Table;
        public InputField        UIIF_Chair;

        /// <summary>
        /// Non-null while an entry coroutine is pending, which locks all three entry buttons; the
        /// coroutine clears it at its end, and OnOpen clears it too.
        /// </summary>
        Coroutine                m_Coroutine = null;
        /// <summary>
        /// Assigned in Init and null until then.
        /// </summary>
        StoreModule              m_storeModule = null;

        protected override void OnEnable()
        {
            base.OnEnable();
            // Every user-data change runs the gift-pack query again, so the button visibility
            // follows the latest user data while the page is enabled.
            Singleton<LoginOnlineManager>.Instance.MainUserData.OnUserDataChangeEvent.AddListener(ShowPayGiftPack);
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            // Both subscriptions are dropped on disable so a hidden page stops reacting; the null
            // check covers a disable that happens before Init has cached the store module.
            Singleton<LoginOnlineManager>.Instance.MainUserData.OnUserDataChangeEvent.RemoveListener(ShowPayGiftPack);
            if (m_storeModule != null)
            {
                m_storeModule.OnQueryPayOrderItemEvent.RemoveListener(OnRefreshQueryPayOrderItem);
            }
        }

        public void RefreshRedPoint()
        {
            if (Singleton<ModuleManager>.Instance.GetModule<MailModule>().GetMailsCount() > 0)
            {
                BtnMailBox.transform.Find("Image_Red").gameObject.SetActive(true);    
            } 
            else
            {
                BtnMailBox.transform.Find("Image_Red").gameObject.SetActive(false);    
            }
        }

        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);

            // The fields go back to the GlobalConfig null IDs on every open; quick start reads
            // them with int.Parse, which throws if the text is not a whole number.
            UIIF_Table.text = GlobalConfig.NullTableID + "";
            UIIF_Chair.text = GlobalConfig.NullChairID + "";

            // Stopping a pending entry and then clearing the slot makes the entry buttons usable
            // again after the page is reopened.
            if (m_Coroutine != null)
            {
                StopCoroutine(m_Coroutine);
            }
            m_Coroutine = null;
            // Removing before adding keeps exactly one subscription, however many times the page
            // opens.
            m_storeModule.OnQueryPayOrderItemEvent.RemoveListener(OnRefreshQueryPayOrderItem);
            m_storeModule.OnQueryPayOrderItemEvent.AddListener(OnRefreshQueryPayOrderItem);

            // ShowPayGiftPack only starts the query; the buttons change later, when the result
            // reaches OnRefreshQueryPayOrderItem.
            Singleton<UIManager>.Instance.OpenWidget("UI/Home/UIWidgetPlayerCommonBar");  
            Singleton<ModuleManager>.Instance.GetModule<HomeModule>().ShowRankingListMicro();
            ShowPayGiftPack();
            RefreshRedPoint();
        }

        protected override void Init()
        {
            // Without this guard a second Init would add every click listener again, and each
            // click would run its handler twice.
            if (m_isInit)
            {
                return;
            }

            // The cached module is used later by OnOpen, OnDisable and both gift-pack methods.
            m_storeModule = Singleton<ModuleManager>.Instance.GetModule<StoreModule>();

            UIBtn_QuickStartGame.onClick.AddListener(OnBtnQuickStartGame);

            BtnEnter01.onClick.AddListener(OnEnter_01);
            BtnEnter02.onClick.AddListener(OnEnter_02);
            BtnEnter03.onClick.AddListener(OnEnter_03);

            BtnClimbTower.onClick.AddListener(OnClimbTower);
            BtnFarm.onClick.AddListener(OnFarm);

            BtnMailBox.onClick.AddListener(OnBtnMailBox);
            BtnSetting.onClick.AddListener(OnBtnSetting);
            BtnStore.onClick.AddListener(OnBtnStore);
            BtnSafeBox.onClick.AddListener(OnBtnSafeBox);
            BtnExchangeScoreCoin.onClick.AddListener(OnBtnExchangeScoreCoin);
            BtnEveryDayGet.onClick.AddListener(OnBtnEveryDayGet);
            BtnVIPInfos.onClick.AddListener(OnBtnVIPInfos);
            BtnAllActivity.onClick.AddListener(OnBtnAllActivity);

            BtnFirstPay.onClick.AddListener(OnBtnFirstPay);
            BtnNewPlayerBuy.onClick.AddListener(OnBtnNewPlayerBuy);

            m_isInit = true;
        }

        protected override void OnClose(object arg = null)
        {
            base.OnClose(arg);
        }

        // 显示不同的礼包 
        private void ShowPayGiftPack()
        {
            // If there is no store module, both gift-pack buttons are hidden and no query is sent.
            if (m_storeModule == null)
            {
                BtnFirstPay.gameObject.SetActive(false);    
                BtnNewPlayerBuy.gameObject.SetActive(false);
                return;
            }
            // This call only asks for a refresh; the visibility changes when the store raises
            // OnQueryPayOrderItemEvent.
            m_storeModule.AskToRefreshQueryPayOrderItem();
        }

        /// <summary>
        /// Ignores the received list and asks the store module directly for a buyable order by item
        /// ID: item 100 controls the first-pay button and item 101 the new-player button, and each
        /// button is shown only when the lookup returns non-null.
        /// </summary>
        private void OnRefreshQueryPayOrderItem(List<PayOrderItem> list)
        {
            if (m_storeModule.GetCanBuyPOIByItemID(100) == null)
            {
                BtnFirstPay.gameObject.SetActive(false);    
            }
            else
            {
                BtnFirstPay.gameObject.SetActive(true);    
            }

            if (m_storeModule.GetCanBuyPOIByItemID(101) == null)
            {
                BtnNewPlayerBuy.gameObject.SetActive(false);    
            }
            else
            {
                BtnNewPlayerBuy.gameObject.SetActive(true);    
            }
        }

        private void OnBtnQuickStartGame()
        {
            // The parsed values are written to GlobalConfig before HomeModule.EnterGame(100u) is
            // called.
            GlobalConfig.TEST_Table = int.Parse(UIIF_Table.text);
            GlobalConfig.TEST_Chair = int.Parse(UIIF_Chair.text);

            Singleton<ModuleManager>.Instance.GetModule<HomeModule>().EnterGame(100u);
        }

        private void OnBtnMailBox()
        {
            Singleton<UIManager>.Instance.OpenWindow("UI/Mail/UIWndMailBox");
        }

        private void OnBtnSetting()
        {
            Singleton<ModuleManager>.Instance.GetModule<SettingModule>().TryToOpenSettingWnd();
        }

        private void OnBtnStore()
        {
            Singleton<ModuleManager>.Instance.GetModule<StoreModule>().AskOpenUI(UIWndStore.EUIStateType.Normal);
        }

        private void OnBtnSafeBox()
        {
            Singleton<UIManager>.Instance.OpenWindow("UI/SafeBox/UIWndSafeBox");
        }

        private void OnBtnExchangeScoreCoin()
        {
            Singleton<UIManager>.Instance.OpenWindow("UI/ExchangeScoreCoin/UIWndExchangeScoreCoin");
        }

        private void OnBtnEveryDayGet()
        {
            Singleton<ModuleManager>.Instance.GetModule<EveryDayGetModule>().AskOpenUIWndEveryDayGet();
        }

        private void OnBtnVIPInfos()
        {
            Singleton<UIManager>.Instance.OpenWindow("UI/VIPInfos/UIWndVIPInfos");
        }

        private void OnBtnAllActivity()
        {
        }


        private void OnBtnFirstPay()
        {
            Singleton<UIManager>.Instance.OpenWindow("UI/Store/UIWndPayGiftPack_FirstPay");
        }

        private void OnBtnNewPlayerBuy()
        {
            Singleton<UIManager>.Instance.OpenWindow("UI/Store/UIWndPayGiftPack_NewplayerBuy");
        }

        void OnEnter_01()
        {
            // A tap is ignored while another entry is still pending.
            if (m_Coroutine != null) return;
            m_Coroutine = StartCoroutine(EnterGame(1, 100));
        }

        void OnEnter_02()
        {
            if (m_Coroutine != null) return;
            m_Coroutine = StartCoroutine(EnterGame(2, 101));
        }

        void OnEnter_03()
        {
            if (m_Coroutine != null) return;
            m_Coroutine = StartCoroutine(EnterGame(3, 102));
        }

        /// <summary>
        /// Logs the number, waits until the end of the current frame, enters the node, then frees
        /// the slot; for example, BtnEnter02 logs 2 and enters node 101 at the end of that frame.
        /// </summary>
        IEnumerator EnterGame(int number, uint nodeID)
        {
            DebugHelper.LogWarning("EnterQuickGame, {0}", number);

            yield return new WaitForEndOfFrame();

            Singleton<ModuleManager>.Instance.GetModule<HomeModule>().EnterGame(nodeID);
            // Clearing the slot here lets the next entry tap start a new coroutine; if the
            // coroutine was stopped early, OnOpen clears the slot instead.
            m_Coroutine = null;
        }

        #region ToUpdate

        /// <summary>
        /// The climb-tower and farm buttons pass straight to HomeModule and FarmModule and keep no
        /// local state.
        /// </summary>
        void OnClimbTower()
        {
            Singleton<ModuleManager>.Instance.GetModule<HomeModule>().EnterClimbTower();
        }

        void OnFarm()
        {
            Singleton<ModuleManager>.Instance.GetModule<FarmModule>().EnterSelfFarm();
        }

        #endregion
    }
}
