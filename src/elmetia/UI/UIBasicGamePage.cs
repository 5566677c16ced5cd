/*
 * Runs the in-game table HUD: the main player's info and hammer panel, views for the other seats,
 * and the buttons for menu, auto attack, benefit, safe box and monster book. Init wires the button
 * clicks once. OnOpen rebuilds the chair-to-view map, takes the gameplay from its argument, fills
 * the views and subscribes to room and game-core events. OnClose removes those same subscriptions
 * one for one. Chair IDs become indices into the other-seat view list through m_chairID2ViewIndex.
 * The position helpers use that mapping to place effects and info windows beside a seat,
 * converting between UI camera, screen and main camera coordinates.
 */
using DG.Tweening;
using SysaRix;
using EG_Unity.MessageSys;
using SysaRix.EG_Debuger;
using SysaRix.EG_Unity.RecyclablePool;
using SysaRix.EG_Unity.UI;
using SysaRix.EG_Unity.Utils;
using gameServer.login.c2s;
using gameServer.login.s2c;
using ElmeTia.ClientServices;
using ElmeTia.Game;
using ElmeTia.GlobalUI;
using ElmeTia.Module;
using ElmeTia.Utils;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


namespace ElmeTia.UI
{
    public class UIBasicGamePage : UIPage
    {
        /// <summary>
        /// Posted by OpenGameMenu with a null payload through PostTypeMessage.
        /// </summary>
        public const string MSG_OpenGameMenu = "UIBasicGamePage.MSG_OpenGameMenu";

        [SerializeField]
        private Button m_btnGameMenu;
        [SerializeField]
        private ViewMainPlayerInfo m_viewMPI;
        [SerializeField]
        private ViewMainPlayerHammerHub m_viewVMPHH;
        [SerializeField]
        private Button m_btnAutoAttack;
        [SerializeField]
        private Button m_btnLockAttack;
        public Button BtnOpenBenefit;
        public Button BtnSafeBox;
        public Button BtnMonsterBook;
        /// <summary>
        /// Views for the other seats, indexed by the values in m_chairID2ViewIndex; its Count also
        /// sets the modulus for chair wrap-around in RefreshChairID2ViewIndex.
        /// </summary>
        [SerializeField]
        private List<ViewUserGameInfo> m_otherViewUserGameInfos;

        /// <summary>
        /// Set from OnOpen's argument and dereferenced without null checks, so the page has to be
        /// opened with an IGameplay.
        /// </summary>
        private IGameplay m_gameplay;

        /// <summary>
        /// Chair ID to index in m_otherViewUserGameInfos; the main player's chair maps to -1 and
        /// chairs not in the map have no view.
        /// </summary>
        private Dictionary<int, int> m_chairID2ViewIndex = new Dictionary<int, int>();

        // 玩家换座,相关UI位置也发生偏移
        private void RefreshChairID2ViewIndex()
        {
            m_chairID2ViewIndex.Clear();
            m_chairID2ViewIndex.Add(RoomContextManager.Instance.MainUserInfo.chairID, -1);
            int _key = RoomContextManager.Instance.MainUserInfo.chairID;
            // The i-th chair counted onward from the main chair takes the i-th entry here, so the
            // next chair gets view 2, then 3, 0 and 1.
            int[] ViewIndexIndex = new int[] { 2, 3, 0, 1 };
            // Adds up to four entries, so with fewer than four other views some indices point
            // past the list; GetViewUGIByChairID filters those out.
            for (int i = 1; i <= 4; i++)
            {
                // Example with four other views and main chair 2: offsets give 3, 4, 5%5=0
                // (becomes 5) and 6%5=1, so chairs 3, 4, 5 and 1 map to views 2, 3, 0 and 1.
                _key = (RoomContextManager.Instance.MainUserInfo.chairID + i) % (m_otherViewUserGameInfos.Count + 1);
                // A remainder of 0 stands for the highest chair, Count+1, so keys run from 1 to
                // Count+1 and are never 0.
                _key = (_key == 0) ? m_otherViewUserGameInfos.Count + 1 : _key;
                // Dictionary.Add throws on a duplicate key, so an offset that wraps to the main
                // chair or an already mapped chair is skipped.
                if (!m_chairID2ViewIndex.ContainsKey(_key))
                    m_chairID2ViewIndex.Add(_key, ViewIndexIndex[i-1]);
            }
        }

        private ViewUserGameInfo GetViewUGIByChairID(int chairID)
        {
            int _index = GetViewIndexByChairID(chairID);
            // Covers both the main player's -1 and indices past the list, so callers treat null as
            // "no seat view".
            if (-1 == _index || 0 > _index || _index >= m_otherViewUserGameInfos.Count)
                return null;
            return m_otherViewUserGameInfos[_index];
        }

        /// <summary>
        /// Assigned in Init and read by ShowMainUserBroke and OnOpenBenefit.
        /// </summary>
        private GameExchangeModule m_gameExchangeM;

        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);
            // 重新设置ViewIndex值
            RefreshChairID2ViewIndex();
            // The map has to be rebuilt before ShowAllOtherTableUserInfos looks views up through
            // it, and m_gameplay has to be set before SetHammerInfo reads IMainGamePlayer from it.
            m_gameplay = arg as IGameplay;

            // 展示玩家们
            ShowAllOtherTableUserInfos();
            // 显示主玩家信息
            m_viewMPI.SetUserInfo(RoomContextManager.Instance.MainUserInfo);
            // 显示主玩家锤子信息
            m_viewVMPHH.SetHammerInfo(m_gameplay, GlobalConfigDataManager.Instance.GetHammerKindIDByVIPLv(RoomContextManager.Instance.MainUserInfo.memberOrder), m_gameplay.IMainGamePlayer.GetBulletMultiple());

            // Both buttons open without their effect; the auto-attack effect then follows the
            // AutoAttckSwitch messages.
            m_btnAutoAttack.GetComponent<ViewEffectButton>().SwitchEffect(false);
            m_btnLockAttack.GetComponent<ViewEffectButton>().SwitchEffect(false);

            ShowMainUserBroke();

            // SetUserScore listens to two sources, room score events and game-core score changes.
            RoomContextManager.Instance.OnTableUserChangeEvent.AddListener(OnTableUserChange);
            RoomContextManager.Instance.OnUserScoreEvent.AddListener(SetUserScore);
            ElmeTiaGameCoreHandler.OnUserScoreChangeEvent.AddListener(SetUserScore);
            ElmeTiaGameCoreHandler.OnUserGiftCoinChangeEvent.AddListener(OnUserAddGiftCoin);
            ElmeTiaGameCoreHandler.OnShowCoinEvent.AddListener(ShowBubbleCoin);
            ElmeTiaGameCoreHandler.OnHammerInfoChangeEvent.AddListener(SetUserHammerInfo);
            this.AddTypeObserver("HMMainGamePlayerHandler.AutoAttckSwitch", MSGHandleAutoAttackSwitch);
        }

        protected override void Init()
        {
            // Button listeners persist across opens, so this guard keeps repeated Init calls from
            // adding duplicate click handlers.
            if (m_isInit)
            {
                return;
            }

            m_gameExchangeM = Singleton<ModuleManager>.Instance.GetModule<GameExchangeModule>();

            m_btnGameMenu.onClick.AddListener(OpenGameMenu);
            m_btnAutoAttack.onClick.AddListener(OnSwitchAutoAttack);
            m_btnLockAttack.onClick.AddListener(OnSwitchLockAttack);
            BtnOpenBenefit.onClick.AddListener(OnOpenBenefit);
            BtnSafeBox.onClick.AddListener(OnBtnSafeBox);
            BtnMonsterBook.onClick.AddListener(OnBtnMonsterBook);

            m_isInit = true;
        }

        protected override void OnClose(object arg = null)
        {
            base.OnClose(arg);

            RoomContextManager.Instance.OnTableUserChangeEvent.RemoveListener(OnTableUserChange);
            RoomContextManager.Instance.OnUserScoreEvent.RemoveListener(SetUserScore);
            ElmeTiaGameCoreHandler.OnUserScoreChangeEvent.RemoveListener(SetUserScore);
            ElmeTiaGameCoreHandler.OnUserGiftCoinChangeEvent.RemoveListener(OnUserAddGiftCoin);
            ElmeTiaGameCoreHandler.OnShowCoinEvent.RemoveListener(ShowBubbleCoin);
            ElmeTiaGameCoreHandler.OnHammerInfoChangeEvent.RemoveListener(SetUserHammerInfo);
            this.RemoveTypeObserver("HMMainGamePlayerHandler.AutoAttckSwitch", MSGHandleAutoAttackSwitch);
        }

        private void OnTableUserChange()
        {
            ShowAllOtherTableUserInfos();
        }

        //显示所有者userinfo其他桌已经存在的玩家信息
        private void ShowAllOtherTableUserInfos()
        {
            // Hiding every view first keeps seats that were vacated since the last refresh hidden;
            // only occupied chairs with a mapped view are shown again.
            for (int i = 0; i < m_otherViewUserGameInfos.Count; i++)
            {
                m_otherViewUserGameInfos[i].gameObject.SetActive(false);
            }

            int _tableID = RoomContextManager.Instance.GetMainUserTableID();
            List<UserInfo> otherUsers = RoomContextManager.Instance.GetOtherUserInfosInTable(_tableID);
            for (int i = 0; i < otherUsers.Count; i++)
            {
                ViewUserGameInfo _userInfo = GetViewUGIByChairID(otherUsers[i].chairID);
                if (null != _userInfo)
                {
                    _userInfo.SetUserInfo(otherUsers[i]);
                    // The room's bullet multiplier is cast to int for the seat view.
                    _userInfo.SetHammerMult((int)RoomContextManager.Instance.GetChairUserBulletMult(otherUsers[i].chairID));
                    _userInfo.SetVisible(true);
                }
            }
        }

        private void ShowMainUserBroke()
        {
            // The benefit button shows whenever the carried score is at or below the threshold,
            // with or without the safe box balance added. For example, threshold 1000, score 800,
            // insure 500: the first test (1000 ≥ 1300) fails, the second (1000 ≥ 800) shows it. A
            // score of 1200 hides it.
            int _coin = m_gameExchangeM.GetBenefitsConditionScoreCoinValue();
            if (_coin >= (RoomContextManager.Instance.MainUserInfo.score + 
                RoomContextManager.Instance.MainUserInfo.insure))
            {
                BtnOpenBenefit.gameObject.SetActive(true);
            }
            else if (_coin >= RoomContextManager.Instance.MainUserInfo.score)
            {
                BtnOpenBenefit.gameObject.SetActive(true);
            }
            else
            {
                BtnOpenBenefit.gameObject.SetActive(false);
            }
        }

        private void SetUserScore(long userID)
        {
            // The main user's score comes from MainUserInfo rather than a lookup and also
            // refreshes the benefit button. Other users update only when they have a seat view.
            if (userID == LoginOnlineManager.Instance.MainUserData.loginSuccess.userID)
            {
                m_viewMPI.SetUserScore((RoomContextManager.Instance.MainUserInfo.score));
                ShowMainUserBroke(); // update user broke
                return;
            }

            UserInfo userInfo = RoomContextManager.Instance.GetUserInfoByUserID(userID);
            if (userInfo == null)
            {
                return;
            }

            ViewUserGameInfo _userInfo = GetViewUGIByChairID(userInfo.chairID);
            if (null != _userInfo)
            {
                _userInfo.SetUserScore(userInfo.score);
            }
        }

        //目标的ID和金币值
        private void OnUserAddGiftCoin(int targetChairID, long addGiftCoin)
        {
            // 吸粮票
            GameObject fx_catch = ViewFactory.InstanceView("UI/Common/ViewCatchGiftBox", "UI/Common/ViewCatchGiftBox");
            // A new effect object is created for each gift event and registered with the
            // gameplay's resource handler through AddViewRef.
            UIRoot.AddChildDycLowLayer(fx_catch.transform);
            ViewCatchGiftBox viewCatchGiftBox = fx_catch.GetComponent<ViewCatchGiftBox>();
            // 交付引用管理
            m_gameplay.HMGameCoreHandler.GameResHandler.AddViewRef(viewCatchGiftBox);
            // 设置缩放大小
            if (targetChairID == RoomContextManager.Instance.MainUserInfo.chairID)
            {
                viewCatchGiftBox.SetScale(GlobalConfigDataManager.FXCatchMouseNormalScale);
            }
            else
            {
                viewCatchGiftBox.SetScale(GlobalConfigDataManager.FXCatchMouseSmallScale);
            }
            // 设置初始位置
            SetFXCatchPosByID(targetChairID, viewCatchGiftBox.transform);
            // 设置数值
            viewCatchGiftBox.SetNumber(addGiftCoin);
            // 开始展示
            viewCatchGiftBox.StartShow();
        }

        private void ShowBubbleCoin(long score, Vector3 pos, int chairID)
        {
            bool _isMainUser = false;
            GameObject fx_BubbleNum = null; // 漂浮金币或者分数
            // The main player's coins use the gold bubble and everyone else's the grey one; the
            // same flag is passed on to SetNumber.
            if (chairID == RoomContextManager.Instance.MainUserInfo.chairID)
            {
                _isMainUser = true;
                fx_BubbleNum = ViewFactory.InstanceView("UI/Common/ViewBubbleNumber_Gold", "UI/Common/ViewBubbleNumber_Gold");
            }
            else
            {
                fx_BubbleNum = ViewFactory.InstanceView("UI/Common/ViewBubbleNumber_Grey", "UI/Common/ViewBubbleNumber_Grey");
            }
            UIRoot.AddChildDycLowLayer(fx_BubbleNum.transform);
            fx_BubbleNum.transform.localScale = Vector3.one;
            fx_BubbleNum.GetComponent<ViewBubbleNumber>().SetNumber(score, _isMainUser);
            // pos is a main-camera world point; the offset is added there before conversion into
            // UI-camera world space.
            fx_BubbleNum.transform.position = UGUIUtils.MainWorldPosToUICamWorldPos(pos + GlobalConfigDataManager.Instance.BubbleScoreNumOffset);
            //交付引用管理
            m_gameplay.HMGameCoreHandler.GameResHandler.AddViewRef(fx_BubbleNum.GetComponent<ViewBubbleNumber>());
            fx_BubbleNum.GetComponent<ViewBubbleNumber>().StartShow();
        }

        private void SetUserHammerInfo(long userID, int hammerKindID, int bulletMult)
        {
            // Only the main user's panel shows the hammer kind; other seats show just the
            // multiplier, and a seat without a view logs a warning.
            if (userID == LoginOnlineManager.Instance.MainUserData.loginSuccess.userID)
            {
                m_viewVMPHH.SetHammerInfo(m_gameplay, hammerKindID, bulletMult);
                return;
            }

            UserInfo userInfo = RoomContextManager.Instance.GetUserInfoByUserID(userID);
            if (userInfo == null)
            {
                return;
            }

            ViewUserGameInfo _userInfo = GetViewUGIByChairID(userInfo.chairID);
            if (null != _userInfo)
            {
                _userInfo.SetHammerMult(bulletMult);
            }
            else {
                DebugHelper.LogWarning("cant't fine ViewUserGameInfo, chairID: {0}", userInfo.chairID);
            }
        }

        private void OnSwitchAutoAttack()
        {
            // This only flips the handler's flag; the button effect changes when the
            // AutoAttckSwitch message reaches MSGHandleAutoAttackSwitch.
            bool _isAuto = m_gameplay.IMainGamePlayer.HMMainGamePlayerHandler.IsAutoAttack;
            _isAuto = !_isAuto;
            m_gameplay.IMainGamePlayer.HMMainGamePlayerHandler.IsAutoAttack = _isAuto;
        }

        private void MSGHandleAutoAttackSwitch(params object[] args)
        {
            // Expects args[0] to be a boxed bool; any other type makes the unboxing cast throw.
            bool _isAuto = (bool)args[0];
            m_btnAutoAttack.GetComponent<ViewEffectButton>().SwitchEffect(_isAuto);
        }

        private void OnSwitchLockAttack()
        {
        }

        private void OnChangeLockAttackMode(bool isB)
        {
        }

        private void OpenGameMenu()
        {
            this.PostTypeMessage(MSG_OpenGameMenu, null);
        }

        private void OnOpenBenefit()
        {
            // With any safe box balance the safe box window opens instead, and the remaining
            // benefit is checked only when insure is zero or less.
            if (0 < RoomContextManager.Instance.MainUserInfo.insure)
            {
                UIManager.Instance.OpenWindow("UI/SafeBox/UIWndSafeBox", null);
                return;
            }

            int willGet = m_gameExchangeM.GetBenefitsScoreCoinWillGet();
            DebugHelper.LogWarning("willGet: {0}", willGet);
            // A willGet of zero or less shows a notice that no benefit is left for today.
            if (0 >= willGet)
            {
                UIAPI.ShowNotifyMessage("今天已无救济金可领,请明天再来领取");
                return;
            }

            UIManager.Instance.OpenWindow("UI/BasicGame/UIWndBenefitScoreCoin");
        }

        private void OnBtnSafeBox()
        {
            UIManager.Instance.OpenWindow("UI/SafeBox/UIWndSafeBox", false);
        }

        private void OnBtnMonsterBook()
        {
            UIManager.Instance.OpenWindow("UI/BasicGame/UIWndMonsterBook");
        }

        #region ChairID Positon Utils
        private Vector3 GetChairUIUICamWorldPosByID(int chairID)
        {
            Vector3 _pos = Vector3.zero;
            // The main player uses the head image's position; an unmapped chair or an index
            // outside the list yields Vector3.zero.
            if (chairID == RoomContextManager.Instance.MainUserInfo.chairID)
            {
                _pos = m_viewMPI.ImageUserHead.transform.position;
            }
            else {
                int _index = GetViewIndexByChairID(chairID);
                if (0 <= _index && _index < m_otherViewUserGameInfos.Count)
                {
                    _pos = m_otherViewUserGameInfos[_index].transform.position;
                }
            }
            return _pos;
        }

        private Vector3 UICamWorldPosToUIScreenPos(Vector3 uiCamWroldPos)
        {
            // UI camera world point to screen pixels.
            return UIRoot.UICam.WorldToScreenPoint(uiCamWroldPos);
        }

        // Just used by ViewIndex
        public int GetViewIndexByChairID(int chairID)
        {
            int _index = -1;
            // An unmapped chair has no view: -1.
            return m_chairID2ViewIndex.TryGetValue(chairID, out _index) ? _index : -1;
        }

        //判断椅子UI在左右哪边。相对自己就是Main；
        public int CheckChairUILeftOrRight(int chairID)
        {
            if (chairID == RoomContextManager.Instance.MainUserInfo.chairID)
            {
                return 0;
            }

            int _index = GetViewIndexByChairID(chairID);
            // The main chair gives 0, view indices 0 and 1 give 1, and 2 and above give 2; an
            // unmapped chair's -1 also gives 1.
            if (2 > _index)
            {
                return 1;
            }
            else {
                return 2;
            }
        }
        
        // 获取ChairUIPos: Vector3的主摄像机
        public Vector3 GetChairUIMainWorldPosByID(int chairID)
        {
            Vector3 _uiWorldPos = GetChairUIUICamWorldPosByID(chairID);
            // Assigning to a Vector2 drops the screen depth, so ScreenToWorldPoint receives a z of
            // 0.
            Vector2 _uiScreenPos = UICamWorldPosToUIScreenPos(_uiWorldPos);
            return UGUIUtils.MainCam.ScreenToWorldPoint(_uiScreenPos);
        }

        // 获取ChairUIPos: Vector3 UIRect的RectTransform的anchoredPosition3D组件
        public Vector3 GetChairUIRectPosByID(int chairID)
        {
            Vector3 _pos = Vector3.zero;
            if (chairID == RoomContextManager.Instance.MainUserInfo.chairID)
            {
                Vector2 _ret = Vector2.zero; // 转换坐标
                // 主玩家特殊处理
                _pos = UIRoot.UICam.WorldToScreenPoint(m_viewMPI.ImageUserHead.transform.position);
                // Converts the head image's screen point into local coordinates of this page's
                // RectTransform; other seats return their anchoredPosition3D unchanged.
                RectTransformUtility.ScreenPointToLocalPointInRectangle(GetComponent<RectTransform>(), _pos, UIRoot.UICam, out _ret);
                _pos = _ret;
            }
            else
            {
                int _index = GetViewIndexByChairID(chairID);
                if (0 <= _index && _index < m_otherViewUserGameInfos.Count)
                {
                    _pos = m_otherViewUserGameInfos[_index].GetComponent<RectTransform>().anchoredPosition3D;
                }
            }
            return _pos;
        }

        //目标ui的世界坐标
        public Vector3 SetFXCatchPosByID(int chairID, Transform uiFX_T)
        {
            Vector3 _pos = Vector3.zero;
            if (chairID == RoomContextManager.Instance.MainUserInfo.chairID)
            {
                // The main player's effect starts at this page's own position, not at the head
                // image.
                _pos = transform.position;
            }
            else
            {
                int _index = GetViewIndexByChairID(chairID);
                // No range check here: the chair must map to an index inside the list, otherwise
                // indexing throws. Indices 0 and 1 get the offset added and 2 and above get it
                // subtracted.
                _pos = m_otherViewUserGameInfos[_index].transform.position;
                // Ofset is from Editor Tuning
                if (_index <= 1)
                {
                    _pos = _pos + GlobalConfigDataManager.FXCatchMouseUIOffset;
                }
                else if (_index >= 2){
                    _pos = _pos - GlobalConfigDataManager.FXCatchMouseUIOffset;
                }

            }
            // Moves the effect; OnUserAddGiftCoin ignores the main-camera point this method
            // returns.
            uiFX_T.transform.position = _pos;
            // The UI camera's world point, through the screen, in the main camera's world.
            return UGUIUtils.MainCam.ScreenToWorldPoint(UIRoot.UICam.WorldToScreenPoint(_pos));
        }
        #endregion

        #region Open UserInfo Panels

        public void OpenUserSimpleInfoWnd(int chairID)
        {
            Vector3 _pos = Vector3.zero;
            if (chairID == RoomContextManager.Instance.MainUserInfo.chairID)
            {
                var _wnd = UIManager.Instance.OpenWindow("UI/BasicGame/UIWndSimpleUserInfo", chairID);
                // Each window gets a fixed local position picked by seat; for other seats the
                // transform position read below is always replaced.
                _pos = new Vector3(-308, 37, 0);  // fix pos use unity UI canvas tool
                ((_wnd as UIWndSimpleUserInfo)).SetPos(_pos);
            }
            else
            {
                int _index = GetViewIndexByChairID(chairID);
                // As in SetFXCatchPosByID, an unmapped chair's -1 makes this indexing throw; the
                // final else covers index 3 and above.
                _pos = m_otherViewUserGameInfos[_index].transform.position;
                if (0 == _index)
                {
                    _pos = new Vector3(-197, 167, 0);                
                }
                else if (1 == _index)
                {
                    _pos = new Vector3(-197, -31, 0);       
                }
                else if (2 == _index)
                {
                    _pos = new Vector3(201, 145, 0);
                }
                else
                {
                    _pos = new Vector3(201, -31, 0);        
                }
                var _wnd = UIManager.Instance.OpenWindow("UI/GameCharm/UIWndUserInfoWithGameCharm", chairID);
                ((_wnd as UIWndUserInfoWithGameCharm)).SetPos(_pos);
            }
        }
        #endregion
    }
}
