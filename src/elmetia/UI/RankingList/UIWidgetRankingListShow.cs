/*
 * Fills and shows the full wealth-ranking panel. On open it reads the items of RankingListModule,
 * fills one row per item up to the number of rows, and marks the logged-in user's row. It then
 * shows that user's score and rank, or a not-ranked state, and slides the panel to x = -356.3.
 * Closing reopens the micro panel first. It then slides this one out to -900 and closes it only
 * when that tween completes.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;
using ElmeTia.ClientServices;
using ElmeTia.UI.SimpleUserInfo;
using ElmeTia.Utils;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;
using ElmeTia.Module;
using DG.Tweening;


namespace ElmeTia.UI.RankingList
{
    public class UIWidgetRankingListShow : UIWidget
    {
        public Transform WidgetT;
        public List<Sprite> RankNumSprites;
        public List<Sprite> RankIconSprites;
        public Button BtnClose;

        public Text TextMainUserScoreCoin;
        public GameObject MainUserInRankGO;
        public GameObject MainUserNotInRankGO;
        public ViewCustomNumber VCNMainUserRankNum;

        public List<ViewItemRankUnit> VIRUs;

        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);

            UILayer = 1900;
            RefreshContent();
            WidgetT.DOLocalMoveX(-356.3f, 0.2f);
        }

        protected override void Init()
        {
            if (m_isInit)
            {
                return;
            }

            BtnClose.onClick.AddListener(OnBtnClose);

            m_isInit = true;

        }

        /// <summary>
        /// mainUserRank is one-based. Any value of 0 or less shows the not-in-rank object instead
        /// of a number; RefreshContent passes -1 when the user is absent.
        /// </summary>
        private void ShowMainUserInfo(int mainUserRank)
        {
            // The score comes from the logged-in user's own data, not from the ranking item, so it
            // shows even when the user is not ranked.
            TextMainUserScoreCoin.text = GameUtils.PlayerScore2Str(Singleton<LoginOnlineManager>.Instance.MainUserData.scoreInfo.score);
            if (mainUserRank > 0)
            {
                MainUserInRankGO.gameObject.SetActive(true);
                MainUserNotInRankGO.gameObject.SetActive(false);

                VCNMainUserRankNum.SetNumber(mainUserRank, false);
            }
            else 
            {
                MainUserInRankGO.gameObject.SetActive(false);
                MainUserNotInRankGO.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// 加载排行列表
        /// </summary>
        private void RefreshContent()
        {
            List<loginServer.ranking.s2c.Item> rankItems = Singleton<ModuleManager>.Instance.GetModule<RankingListModule>().RankItems;
            int rankCount = rankItems.Count;
            // Stays -1 when the user is not among the first min(VIRUs.Count, rankCount) items,
            // even if the user appears further down the ranking.
            int mainUserRank = -1;
            bool isMainUser;
            for (int i = 0; i < VIRUs.Count; i++)
            {
                if (i >= rankCount)
                {
                    break;
                }

                // Matches by userID against the logged-in user's login result.
                isMainUser = rankItems[i].userID == Singleton<LoginOnlineManager>.Instance.MainUserData.loginSuccess.userID;
                if (isMainUser)
                {
                    mainUserRank = i + 1;
                }

                // Indices 0 to 2 take RankIconSprites[i]. From index 3 on, RankNumSprites starts
                // at 0, so row 4 (i = 3) uses RankNumSprites[0]. RankNumSprites therefore needs at
                // least VIRUs.Count - 3 entries.
                if (i < 3)
                {
                    VIRUs[i].SetData(isMainUser, i + 1, RankIconSprites[i],
                        rankItems[i].nickName, rankItems[i].score, 
                        rankItems[i].faceID, rankItems[i].memberOrder);
                }
                else
                {

                    VIRUs[i].SetData(isMainUser, i + 1, RankNumSprites[i-3],
                        rankItems[i].nickName, rankItems[i].score,
                        rankItems[i].faceID, rankItems[i].memberOrder);
                }
            }

            ShowMainUserInfo(mainUserRank);
        }

        private void OnBtnClose()
        {
            Singleton<UIManager>.Instance.OpenWidget("UI/RankingList/UIWidgetRankingListMicro");

            // The widget is closed only in the tween's OnComplete, so the 0.2 second slide to -900
            // plays out before WaitClose closes it.
            WidgetT.DOLocalMoveX(-900, 0.2f).OnComplete(WaitClose);
        }

        private void WaitClose()
        {
            Singleton<UIManager>.Instance.CloseWidget("UI/RankingList/UIWidgetRankingListShow");
        }

    }
}
