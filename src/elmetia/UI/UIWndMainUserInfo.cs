/*
 * Shows the signed-in player's profile panel and runs the nickname and gender edit flow against
 * the login server. All displayed values come from LoginOnlineManager.Instance.MainUserData, and
 * while enabled the window redraws whenever that data raises OnUserDataChangeEvent. Entering edit
 * mode first fetches a nickname list through HomeModule and only then switches to the set view. A
 * changed nickname first asks the server for the rename cost and may ask the player to confirm it.
 * Gender and nickname requests then go out, and two wait flags hold the set view until every
 * pending request has succeeded.
 */
using SysaRix;
using SysaRix.Codec;
using SysaRix.EG_Unity.UI;
using ElmeTia.ClientServices;
using ElmeTia.ConfigData;
using ElmeTia.GlobalUI;
using ElmeTia.Module;
using ElmeTia.UI.OperatingActivity;
using ElmeTia.UI.PersonalInfo;
using ElmeTia.Utils;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI
{
    /// <summary>
    /// Has two sub-states: InfoShow, with the read-only view plus account binding, and InfoSet,
    /// with the edit view.
    /// </summary>
    public class UIWndMainUserInfo : UIWndWithSimpleAnim
    {
        protected override void OnEnable()
        {
            base.OnEnable();
            // Subscribing here and removing in OnDisable keeps a hidden window from redrawing and
            // keeps the listener from being added twice across enable cycles.
            LoginOnlineManager.Instance.MainUserData.OnUserDataChangeEvent.AddListener(OnUserDataChange);
        }
        protected override void OnDisable()
        {
            base.OnDisable();
            LoginOnlineManager.Instance.MainUserData.OnUserDataChangeEvent.RemoveListener(OnUserDataChange);
        }

        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);
            SetBasicData();
            // Every open starts in the show view, whatever sub-state the window was in when it
            // last closed.
            m_state = UIStateType.InfoShow;
            OpenStateUI();
        }

        protected override void Init()
        {
            // UnityEvent.AddListener does not skip duplicates, so without this guard each repeated
            // Init would add another click handler and open the head-image window once more per
            // click.
            if (m_isInit)
            {
                return;
            }
            // Used by the set-view flow; it stays null until Init has run.
            m_hm = ModuleManager.Instance.GetModule<HomeModule>();
            BtnHeadImage.onClick.AddListener(OnOpenChangeHeadImage);
            m_isInit = true;
        }
        private void SetBasicData()
        {
            TextGameID.text = "游戏ID: " + LoginOnlineManager.Instance.MainUserData.loginSuccess.gameID;
            // If the asset fails to load, the previously assigned head sprite stays visible.
            Sprite res_sprite = SysaRix.EG_Unity.ResourceManager.LoadAsset<Sprite>(GlobalConfigDataManager.Instance.GetHeadImageResPathByID(LoginOnlineManager.Instance.MainUserData.loginSuccess.faceID));
            if (null != res_sprite)
            {
                ImageUserHead.sprite = res_sprite;
            }

            // A memberOrder of 0 hides the level badge. Any other value shows it even when the
            // config or sprite lookup returns null, in which case the badge keeps its last sprite.
            if (0 != LoginOnlineManager.Instance.MainUserData.scoreInfo.memberOrder)
            {
                VIPConfigData vipConfigData = GlobalConfigDataManager.Instance.GetVIPConfigDataByID(LoginOnlineManager.Instance.MainUserData.scoreInfo.memberOrder);
                if (null != vipConfigData)
                {
                    Sprite sprite = ViewFactoryHelpManager.Instance.GetItemSprite(vipConfigData.ItemIDStr);
                    if (null != sprite)
                    {
                        ImageUserLv.sprite = sprite;
                    }
                }
                ImageUserLv.gameObject.SetActive(true);
            }
            else
            {
                ImageUserLv.gameObject.SetActive(false);
            }

            // All three balances go through the same PlayerScore2Str formatting as the cost
            // messages below.
            TextScoreCoin.text = GameUtils.PlayerScore2Str(LoginOnlineManager.Instance.MainUserData.scoreInfo.score);
            TextBankCoin.text = GameUtils.PlayerScore2Str(LoginOnlineManager.Instance.MainUserData.scoreInfo.insureScore);
            TextGiftCoin.text = GameUtils.PlayerScore2Str(LoginOnlineManager.Instance.MainUserData.scoreInfo.present);
        }

        /// <summary>
        /// Also runs on every data-change event, so the active view is handed the stored nickname
        /// and gender again. The account-bind view is shown only in InfoShow.
        /// </summary>
        private void OpenStateUI()
        {
            if (m_state == UIStateType.InfoShow)
            {
                VMIShow.gameObject.SetActive(true);
                VMISet.gameObject.SetActive(false);
                VMABind.SetVisible(true);
                VMABind.SetData();
                VMIShow.SetData(LoginOnlineManager.Instance.MainUserData.loginSuccess.nickName, LoginOnlineManager.Instance.MainUserData.loginSuccess.gender);
            }
            else if (m_state == UIStateType.InfoSet)
            {
                VMIShow.gameObject.SetActive(false);
                VMISet.gameObject.SetActive(true);
                VMABind.SetVisible(false);
                VMISet.SetData(LoginOnlineManager.Instance.MainUserData.loginSuccess.nickName, LoginOnlineManager.Instance.MainUserData.loginSuccess.gender);
            }
        }
        private void OnOpenChangeHeadImage()
        {
            UIManager.Instance.OpenWindow("UI/Home/UIWndChangeHeadImage");
        }

        /// <summary>
        /// This window's own response handlers invoke the change event, so a successful commit also
        /// comes back through here.
        /// </summary>
        private void OnUserDataChange()
        {
            SetBasicData();
            OpenStateUI();
        }

        public void SwitchUIState(UIStateType stateType)
        {
            m_state = stateType;
            OpenStateUI();
        }
        /// <summary>
        /// Does not switch views itself; the switch happens in OnRsqToShowMainUserInfoSet once the
        /// nickname list arrives.
        /// </summary>
        public void ShowMainInfoSetContent()
        {
            SendNetAskToOpenSetUI();
        }

        public void SendNetAskToTryChangeNickName()
        {
            loginServer.account.c2s.CheckNicknameCost req = new loginServer.account.c2s.CheckNicknameCost();

            UIAPI.ShowDoingWaitMessage("正在进入", typeof(loginServer.account.c2s.CheckNicknameCost).FullName);
            // Snapshot taken before the cost check. On a successful rename the new balance is this
            // value minus m_cost, for example 5000 − 1000 = 4000.
            m_coinBeforeSet = LoginOnlineManager.Instance.MainUserData.scoreInfo.score;
            LoginOnlineManager.Instance.SendWaitBack((int)CMD1536.CMD1539,
                   PBSerializer.NSerialize(req),
                  (int)CMD1536.CMD1539,
                  OnRsq0x000603,
                  OnlineUtils.InstanceOnFailAction(typeof(loginServer.account.c2s.CheckNicknameCost).FullName),
                  OnlineUtils.NormalTimtOut);
        }

        public string GetRandomNickName()
        {
            // Range(int, int) excludes its upper bound, so the index stays within 0..Count−1. The
            // list must already have arrived and must not be empty.
            int indexRan = UnityEngine.Random.Range(0, getNicknameList.nickName.Count);
            return getNicknameList.nickName[indexRan];
        }

        public void TryCommitUserInfo(string newNickName, int newGender)
        {
            // Clears flags left set by an earlier attempt that failed; otherwise the view could
            // never return to InfoShow.
            m_isWaitChangeNickname = false;
            m_isWaitChangeGender = false;

            m_newNickName = newNickName;
            m_newGender = newGender;

            // A changed nickname takes the cost-check route, and any gender change is sent
            // together with it later in CommitAllUserInfo.
            if (newNickName != LoginOnlineManager.Instance.MainUserData.loginSuccess.nickName)
            {
                SendNetAskToTryChangeNickName();
            }
            else
            {
                //昵称未改变则说明只修改了性别
                if (newGender != LoginOnlineManager.Instance.MainUserData.loginSuccess.gender)
                {
                    OnlyCommitChangeGender(newGender);
                }
                else
                {
                    // Nothing changed, so the window returns to the show view without sending a
                    // request.
                    SwitchUIState(UIStateType.InfoShow);
                }
            }
        }
        /// <summary>
        /// Sends the gender request first, only if the gender changed, then the nickname request.
        /// Both wait flags can be set, and the view switches back only after both replies succeed.
        /// The nickname in the request comes from m_newNickName.
        /// </summary>
        private void CommitAllUserInfo(string newNickName, int newGender)
        {
            OnlyCommitChangeGender(newGender);
            m_isWaitChangeNickname = true;
            loginServer.account.c2s.ChangeNickname req = new loginServer.account.c2s.ChangeNickname()
            {
                 nickName = m_newNickName,
            };
            UIAPI.ShowDoingWaitMessage("正在进入", typeof(loginServer.account.c2s.ChangeNickname).FullName);
            LoginOnlineManager.Instance.SendWaitBack((int)CMD1536.CMD1538,
                   PBSerializer.NSerialize(req),
                  (int)CMD1536.CMD1538,
                  OnRsq0x000602,
                  OnlineUtils.InstanceOnFailAction(typeof(loginServer.account.c2s.ChangeNickname).FullName),
                  OnlineUtils.NormalTimtOut);

        }
        /// <summary>
        /// Compares the argument against the stored gender but sends m_newGender. Both were set
        /// from the same TryCommitUserInfo call.
        /// </summary>
        private void OnlyCommitChangeGender(int newGender)
        {
            //commit 性别
            if (newGender != LoginOnlineManager.Instance.MainUserData.loginSuccess.gender)
            {
                m_isWaitChangeGender = true;
                loginServer.account.c2s.ChangeGender req = new loginServer.account.c2s.ChangeGender()
                {
                    gender = m_newGender,
                };
                UIAPI.ShowDoingWaitMessage("正在进入", typeof(loginServer.account.c2s.ChangeGender).FullName);
                LoginOnlineManager.Instance.SendWaitBack((int)CMD1536.CMD1540,
                       PBSerializer.NSerialize(req),
                      (int)CMD1536.CMD1540,
                      OnRsq0x000604,
                      OnlineUtils.InstanceOnFailAction(typeof(loginServer.account.c2s.ChangeGender).FullName),
                      OnlineUtils.NormalTimtOut);
            }
        }
        #region 网络协议响应
        private void OnRsqToShowMainUserInfoSet(loginServer.account.s2c.GetNicknameList getNicknameListParam)
        {
            // One-shot listener: removing itself keeps later nickname-list refreshes from
            // HomeModule from forcing the window into the set view.
            m_hm.OnRefreshNicknameListEvent.RemoveListener(OnRsqToShowMainUserInfoSet);
            // Kept for GetRandomNickName.
            this.getNicknameList = getNicknameListParam;
            
            SwitchUIState(UIStateType.InfoSet);
        }

        private void OnWndClick_RemindCoin(int value)
        {
            // Any button other than OK leaves the set view open and sends nothing.
            if ((int)DlgBoxMsg.ButtonClickResult.OK == value)
            {
                CommitAllUserInfo(m_newNickName, m_newGender);
            }
        }

        private void TrySwitchToInfoShow()
        {
            // Each success handler clears only its own flag, so the view switches only when the
            // last outstanding request has succeeded.
            if(!m_isWaitChangeGender && !m_isWaitChangeNickname)
            {
                SwitchUIState(UIStateType.InfoShow);
            }
        }

        private void SendNetAskToOpenSetUI()
        {
            // Registering before sending means the handler is in place whenever the list reply
            // event fires.
            m_hm.OnRefreshNicknameListEvent.AddListener(OnRsqToShowMainUserInfoSet);
            m_hm.SendNetAskToNicknameList();
        }

        private void OnRsq0x000602(byte[] bytes)
        {
            UIAPI.CloseDoingWaitMessage(typeof(loginServer.account.c2s.ChangeNickname).FullName);

            loginServer.account.s2c.ChangeNickname msg = PBSerializer.NDeserialize<loginServer.account.s2c.ChangeNickname>(bytes);
            SysaRix.EG_Debuger.DebugHelper.Log("OnRsq0x000602");

            if (loginServer.account.s2c.ChangeNickname.RetCode.RC_OK == msg.code)
            {
                // Local data is updated directly from the values sent, not from the reply.
                LoginOnlineManager.Instance.MainUserData.loginSuccess.nickName = m_newNickName;
                LoginOnlineManager.Instance.MainUserData.scoreInfo.score = m_coinBeforeSet - m_cost;
                // Triggers OnUserDataChange here and any other listeners, such as views showing
                // the balance.
                LoginOnlineManager.Instance.MainUserData.OnUserDataChangeEvent.Invoke();

                m_isWaitChangeNickname = false;
                TrySwitchToInfoShow();
            }
            else if (loginServer.account.s2c.ChangeNickname.RetCode.RC_STILL_IN_GAME == msg.code)
            {
                UIAPI.ShowNotifyMessage("修改失败，当前仍在游戏中");
            }
            else if (loginServer.account.s2c.ChangeNickname.RetCode.RC_INVALID_NICKNAME_LEN == msg.code)
            {
                UIAPI.ShowNotifyMessage("修改失败，昵称长度不能超过7个字");
            }
            else if (loginServer.account.s2c.ChangeNickname.RetCode.RC_NICKNAME_ALREADY_USED == msg.code)
            {
                UIAPI.ShowNotifyMessage("修改失败，昵称已被他人使用");
            }
            else if (loginServer.account.s2c.ChangeNickname.RetCode.RC_NOT_ENOUGH_SCORE == msg.code)
            {
                UIAPI.ShowNotifyMessage("修改失败，当前金币不足");
            }
            else if (loginServer.account.s2c.ChangeNickname.RetCode.RC_SENSITIVE_WORD_FOUND == msg.code)
            {
                UIAPI.ShowNotifyMessage("修改失败，昵称里含有非法字符");
            }
            else if (loginServer.account.s2c.ChangeNickname.RetCode.RC_SAME_NICKNAME == msg.code)
            {
                UIAPI.ShowNotifyMessage("修改失败，新昵称和旧昵称相同");
            }
            else
            {
                UIAPI.ShowNotifyMessage("修改失败");
            }

            if (loginServer.account.s2c.ChangeNickname.RetCode.RC_OK != msg.code)
            {
                // After any failure the nickname list is fetched again, which re-enters the set
                // view through OnRsqToShowMainUserInfoSet.
                SendNetAskToOpenSetUI();
            }
        }


        private void OnRsq0x000603(byte[] bytes)
        {
            UIAPI.CloseDoingWaitMessage(typeof(loginServer.account.c2s.CheckNicknameCost).FullName);

            loginServer.account.s2c.CheckNicknameCost msg = PBSerializer.NDeserialize<loginServer.account.s2c.CheckNicknameCost>(bytes);
            SysaRix.EG_Debuger.DebugHelper.Log("OnRsq0x000603");

            // RC_OK here means the rename is free, so m_cost is 0 and the commit goes straight
            // ahead. Any other code is treated as a rename that costs costScore.
            if (loginServer.account.s2c.CheckNicknameCost.RetCode.RC_OK == msg.code)
            {
                m_cost = 0;
                CommitAllUserInfo(m_newNickName, m_newGender);
            }
            else
            {
                //需要提示更改名
                if (msg.costScore <= LoginOnlineManager.Instance.MainUserData.scoreInfo.score)
                {
                    m_cost = msg.costScore;
                    // The commit waits for the player's answer in OnWndClick_RemindCoin.
                    UIAPI.ShowWndMsgBox(string.Format("修改昵称需要花费{0}金币", GameUtils.PlayerScore2Str(msg.costScore)), OnWndClick_RemindCoin);
                }
                else
                {
                    UIAPI.ShowWndMsgBoxAuotClose(string.Format("修改昵称需要花费{0}金币，当前的金币不足", GameUtils.PlayerScore2Str(msg.costScore)));
                }                
            }
        }

        private void OnRsq0x000604(byte[] bytes)
        {
            UIAPI.CloseDoingWaitMessage(typeof(loginServer.account.c2s.ChangeGender).FullName);

            loginServer.account.s2c.ChangeGender msg = PBSerializer.NDeserialize<loginServer.account.s2c.ChangeGender>(bytes);
            SysaRix.EG_Debuger.DebugHelper.Log("OnRsq0x000604");

            // On failure only a notice is shown. m_isWaitChangeGender stays set, so the window
            // remains in the set view.
            if (loginServer.account.s2c.ChangeGender.RetCode.RC_OK == msg.code)
            {
                //改性别成功
                LoginOnlineManager.Instance.MainUserData.loginSuccess.gender = m_newGender;
                LoginOnlineManager.Instance.MainUserData.OnUserDataChangeEvent.Invoke();

                m_isWaitChangeGender = false;
                TrySwitchToInfoShow();
            }
            else
            {
                UIAPI.ShowNotifyMessage("请求失败");
            }
        }

        /// <summary>
        /// Stores the list and enters the set view directly, without the add/remove listener
        /// pairing used by SendNetAskToOpenSetUI.
        /// </summary>
        private void OnRsq0x000607(byte[] bytes)
        {
            UIAPI.CloseDoingWaitMessage(typeof(loginServer.account.s2c.GetNicknameList).FullName);

            getNicknameList = PBSerializer.NDeserialize<loginServer.account.s2c.GetNicknameList>(bytes);
            SysaRix.EG_Debuger.DebugHelper.Log("OnRsq0x0x000607");
            SwitchUIState(UIStateType.InfoSet);
        }

        public Text TextGameID;
        public Button BtnHeadImage;
        public Image ImageUserHead;
        public Image ImageUserLv;
        public Text TextScoreCoin;
        public Text TextBankCoin;
        public Text TextGiftCoin;
        public PersonalInfo.ViewMainInfoShow VMIShow;
        public PersonalInfo.ViewMainInfoSet VMISet;
        public PersonalInfo.ViewMainAccountBind VMABind;

        public enum UIStateType
        {
            InfoShow = 0,
            InfoSet = 1,
        };

        /// <summary>
        /// Selects which sub-view OpenStateUI activates.
        /// </summary>
        private UIStateType m_state;
        private long m_coinBeforeSet = 0;
        /// <summary>
        /// Cost confirmed for the pending rename; it is 0 when the server reports the rename as
        /// free.
        /// </summary>
        private int m_cost = 0;
        /// <summary>
        /// Null until the first nickname-list reply.
        /// </summary>
        private loginServer.account.s2c.GetNicknameList getNicknameList;
        /// <summary>
        /// Set while a request is in flight and cleared only on its success reply; together with
        /// m_isWaitChangeGender it gates TrySwitchToInfoShow.
        /// </summary>
        private bool m_isWaitChangeNickname = false;
        private bool m_isWaitChangeGender = false;
        /// <summary>
        /// The edit values from the last TryCommitUserInfo call. Response handlers write them into
        /// MainUserData on success.
        /// </summary>
        private int m_newGender;
        private string m_newNickName = "";
        #endregion
        #region 成员变量
        private HomeModule m_hm;
        #endregion
    }
}
