/*
 * Shows a small ranking panel with head portraits for the top entries of the wealth ranking held
 * by RankingListModule. Init looks up the module and wires the open button only once. Each OnOpen
 * subscribes RefreshUsers to the module's wealth-ranking event and slides the panel in. The button
 * shows a wait message, attaches a one-time handler and asks the module for the ranking. When the
 * event fires, that handler clears the message, detaches itself, opens the full ranking widget and
 * slides this panel out to x = -700.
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
using ElmeTia.Module;
using DG.Tweening;
using ElmeTia.GlobalUI;

namespace ElmeTia.UI.RankingList
{
    public class UIWidgetRankingListMicro : UIWidget
    {
        public Transform WidgetT;
        public Button BtnOpen;
        public List<ViewUserInfoHead> VUIHs;

        private RankingListModule m_rlM;

        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);

            m_rlM.OnRsqWealthRankingEvent.AddListener(RefreshUsers);

            UILayer = 1900;
            // Tweens local X to -527 over 0.2 seconds, which is the shown position.
            // WaitOpenRankingListShow later moves the panel to -700.
            WidgetT.DOLocalMoveX(-527, 0.2f);
        }

        protected override void Init()
        {
            if (m_isInit)
            {
                return;
            }

            m_rlM = Singleton<ModuleManager>.Instance.GetModule<RankingListModule>();

            BtnOpen.onClick.AddListener(OnBtnOpen);

            m_isInit = true;
        }

        private void RefreshUsers()
        {
            List<loginServer.ranking.s2c.Item> rankItems = Singleton<ModuleManager>.Instance.GetModule<RankingListModule>().RankItems;
            int rankCount = rankItems.Count;
            // Fills heads in ranking order and stops at the shorter of the two lists. With 5 heads
            // and 3 items, heads 3 and 4 keep whatever they showed before.
            for (int i = 0; i < VUIHs.Count; i++)
            {
                if (i >= rankCount)
                {
                    break;
                }

                VUIHs[i].SetUserInfo(rankItems[i].faceID, rankItems[i].memberOrder);
            }
        }


        private void OnBtnOpen()
        {
            // 提示等待请求
            UIAPI.ShowDoingWaitMessage("正在请求", "WaitOpenRankingListShow");

            // The handler is registered before the request goes out, so it is already in place
            // when the ranking event fires.
            m_rlM.OnRsqWealthRankingEvent.AddListener(WaitOpenRankingListShow);

            m_rlM.AskWealthRanking();
        }

        private void WaitOpenRankingListShow()
        {
            // 清除等待请求
            UIAPI.CloseDoingWaitMessage("WaitOpenRankingListShow");

            // Detached here so later ranking events don't reopen the full widget. RefreshUsers
            // stays subscribed.
            m_rlM.OnRsqWealthRankingEvent.RemoveListener(WaitOpenRankingListShow);
            Singleton<UIManager>.Instance.OpenWidget("UI/RankingList/UIWidgetRankingListShow");

            WidgetT.DOLocalMoveX(-700, 0.2f);
        }
    }
}
