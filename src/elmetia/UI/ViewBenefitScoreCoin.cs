/*
 * Shows the benefit score coin panel. It lists the player's current VIP level reward with a claim
 * button, and previews the next level's reward with a button that opens the store. Level data
 * comes from VIPModule for the BenefitScoreCoin award type. The next-level section is hidden once
 * the player reaches the maximum VIP level from GlobalConfigDataManager.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ElmeTia.ClientServices;
using SysaRix;
using SysaRix.EG_Unity.UI;
using ElmeTia.Module;
using loginServer.exchange.s2c;
using ElmeTia.Utils;

namespace ElmeTia.UI {
    public class ViewBenefitScoreCoin : UIViewUnit {
        public GameObject CurContentGO;
        public Text TextCurMaxGetScore;
        public Text TextCurGetTimes;
        public BenefitScoreCoin.ViewVIPGetBtn CurVISBtn;

        public GameObject NextContentGo;
        public Text TextNextMaxGetScore;
        public Text TextNextGetTimes;
        public Button NextVISBtn;

        public Image ImageNextTitleSR;
        /// <summary>
        /// Indexed by VIP level minus one for the next-level title image.
        /// </summary>
        public List<Sprite> TitleSprites;

        private void Awake() {
            NextVISBtn.onClick.AddListener(OnNextBtn);
        }


        public void Show() {
            // memberOrder is used as the current VIP level.
            int curLv = Singleton<LoginOnlineManager>.Instance.MainUserData.scoreInfo.memberOrder;
            ShowCurrent(curLv);
            // At the maximum level there is no next level to preview. For example, with a max of 5
            // and level 5, the section is hidden.
            if (curLv < Singleton<GlobalConfigDataManager>.Instance.GetMaxVIPLv()) {
                ShowNext(curLv + 1);
                NextContentGo.gameObject.SetActive(true);
            }
            else {
                NextContentGo.gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// VIP等级
        /// </summary>
        /// <param name="curLv"></param>
        private void ShowCurrent(int curLv) {
            if (curLv > Singleton<GlobalConfigDataManager>.Instance.GetMaxVIPLv()) {
                return;
            }
            VipAwardInfo vipAwardInfo = Singleton<ModuleManager>.Instance.GetModule<VIPModule>().GetVipAwardInfoByAwardTypeWithVIPLv(VIPModule.EAwardType.BenefitScoreCoin, curLv);
            if (null == vipAwardInfo) {
                return;
            }
            TextCurMaxGetScore.text = GameUtils.Number2Str(vipAwardInfo.maxAwardScore) + "金币";
            TextCurGetTimes.text = string.Format("{0}/{1}", vipAwardInfo.usedNum, vipAwardInfo.maxNum);
            // A usedNum of -1 selects the pay state before the count comparisons run.
            if (-1 == vipAwardInfo.usedNum) {
                CurVISBtn.SetBtnState(BenefitScoreCoin.ViewVIPGetBtn.EBtnState.ToPay);
            }
            else {
                //已经领取次数达到上限，灰色按钮，已领取
                if (vipAwardInfo.maxNum <= vipAwardInfo.usedNum) {
                    CurVISBtn.SetBtnState(BenefitScoreCoin.ViewVIPGetBtn.EBtnState.HasGeted);
                }
                else {
                    // The button is greyed out when the player's score plus insureScore exceeds
                    // userMaxScore. For example, a limit of 5000 with 3000 + 2500 gives 5500, so
                    // Grey.
                    if (vipAwardInfo.userMaxScore < (Singleton<LoginOnlineManager>.Instance.MainUserData.scoreInfo.score + Singleton<LoginOnlineManager>.Instance.MainUserData.scoreInfo.insureScore)) {
                        CurVISBtn.SetBtnState(BenefitScoreCoin.ViewVIPGetBtn.EBtnState.Grey);
                    }
                    else {
                        CurVISBtn.SetBtnState(BenefitScoreCoin.ViewVIPGetBtn.EBtnState.Get);
                    }
                }
            }
        }
        private void ShowNext(int nextLv) {
            if (nextLv > Singleton<GlobalConfigDataManager>.Instance.GetMaxVIPLv()) {
                return;
            }
            VipAwardInfo vipAwardInfo = Singleton<ModuleManager>.Instance.GetModule<VIPModule>().GetVipAwardInfoByAwardTypeWithVIPLv(VIPModule.EAwardType.BenefitScoreCoin, nextLv);
            if (null == vipAwardInfo) {
                return;
            }
            // A next level of 1 uses TitleSprites[0], so the list needs at least one sprite per
            // reachable level.
            ImageNextTitleSR.sprite = TitleSprites[nextLv - 1];
            TextNextMaxGetScore.text = GameUtils.Number2Str(vipAwardInfo.maxAwardScore) + "金币";
            // The preview shows only the maximum count, since no claims exist yet at that level.
            TextNextGetTimes.text = string.Format("{0}次", vipAwardInfo.maxNum);
        }
        void OnCurVISBtn() {
            Singleton<ModuleManager>.Instance.GetModule<EveryDayGetModule>().AskGetBenefitScoreCoin();
        }
        void OnNextBtn() {
            // Opens the store on its Normal tab, then closes this daily-rewards window.
            Singleton<UIManager>.Instance.OpenWindow("UI/Store/UIWndStore", UIWndStore.EUIStateType.Normal);
            Singleton<UIManager>.Instance.CloseWindow("UI/EveryDayGet/UIWndEveryDayGet");
        }
    }
}
