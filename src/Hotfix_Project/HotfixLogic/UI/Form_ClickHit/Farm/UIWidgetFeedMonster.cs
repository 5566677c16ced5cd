/*
 * Runs the feeding panel of the farm game. It lists feed items, remembers which one was selected,
 * opens a quantity window for a hole and plays feed effects. OnOpen sets the UI layer and fills
 * the ViewFeedEntity slots from the farm config. While enabled, the widget observes farm and feed
 * messages and listens to the farm module's feed-response event. A feed selection stores its item
 * ID in m_feedItemID, which the quantity window and the success animation both read later, so a
 * selection has to come before either. Experience and weight changes spawn pooled number bubbles
 * near the reported world position.
 */
using SysaRix;
using ElmeTia.Farm;
using SysaRix.EG_Unity.RecyclablePool;
using SysaRix.EG_Unity.UI;
using SysaRix.EG_Unity.Utils;
using EG_Unity.MessageSys;
using ElmeTia.ClientServices;
using ElmeTia.Module;
using loginServer;
using loginServer.farm.s2c;
using System;
using System.Collections.Generic;
using UnityEngine;
using static loginServer.farm.s2c.GetHoles;

namespace ElmeTia.UI.Farm
{
    public class UIWidgetFeedMonster : UIWidget
    {
        #region Property
        [SerializeField]
        List<ViewFeedEntity> m_vFEs;
        [SerializeField]
        ViewFeedAnim m_vFeedAnim;

        /// <summary>
        /// Stays -1 until the first MSG_FeedSelect arrives; later selections overwrite it.
        /// </summary>
        int m_feedItemID = -1;
        #endregion

        #region Method
        protected override void OnEnable()
        {
            base.OnEnable();
            this.AddTypeObserver(GameplayFarm.MSG_ExitFeedMonsterState, OnMPlayerEmptyClick);
            this.AddTypeObserver(GameplayFarm.MSG_FarmGameAddExp, ShowBubbleExp);
            this.AddTypeObserver(GameplayFarm.MSG_FarmGameAddWeight, ShowBubbleWeight);
            this.AddTypeObserver(ViewFeedEntity.MSG_FeedSelect, OnFeedSelect);
            this.AddTypeObserver(VFarmHole.MSG_FeedItemNumSelect, OnFeedItemNumSelect);
            // If no FarmModule is registered, the subscription is skipped instead of throwing, and
            // the widget then hears no feed responses.
            if (null != Singleton<ModuleManager>.Instance.GetModule<FarmModule>())
            {
                Singleton<ModuleManager>.Instance.GetModule<FarmModule>().OnRsqFeedMonsterEvent.AddListener(OnRsqFeedMonster);
            }
        }

        protected override void OnDisable()
        {
            this.RemoveTypeObserver(GameplayFarm.MSG_ExitFeedMonsterState, OnMPlayerEmptyClick);
            this.RemoveTypeObserver(GameplayFarm.MSG_FarmGameAddExp, ShowBubbleExp);
            this.RemoveTypeObserver(GameplayFarm.MSG_FarmGameAddWeight, ShowBubbleWeight);
            this.RemoveTypeObserver(ViewFeedEntity.MSG_FeedSelect, OnFeedSelect);
            this.RemoveTypeObserver(VFarmHole.MSG_FeedItemNumSelect, OnFeedItemNumSelect);
            if (null != Singleton<ModuleManager>.Instance.GetModule<FarmModule>())
            {
                Singleton<ModuleManager>.Instance.GetModule<FarmModule>().OnRsqFeedMonsterEvent.RemoveListener(OnRsqFeedMonster);
            }
            base.OnDisable();
        }

        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);
            // The layer is set again on every open, after the base open logic has run.
            UILayer = 1900;
            SetData();
        }

        void SetData()
        {
            List<FeedItem> feedItemsList = Singleton<ModuleManager>.Instance.GetModule<FarmModule>().FarmConfig.feedList;
            for (int i = 0; i < m_vFEs.Count; i++)
            {
                // With 5 slots and 3 config entries, slots 0 to 2 get data and slots 3 and 4 are
                // hidden; config entries beyond the slot count are never shown.
                if (i >= feedItemsList.Count)
                {
                    m_vFEs[i].gameObject.SetActive(false);
                    continue;
                }
                m_vFEs[i].SetData(feedItemsList[i]);
                m_vFEs[i].gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Resets every slot except exceptFE to Normal; both callers pass null, so all slots are
        /// reset.
        /// </summary>
        void NormalAllFEs(ViewFeedEntity exceptFE)
        {
            for (int i = 0; i < m_vFEs.Count; i++)
            {
                if (exceptFE == m_vFEs[i])
                {
                    continue;
                }
                m_vFEs[i].SwitchState(ViewFeedEntity.EState.Normal);
            }
        }

        void ShowBubbleExp(params object[] args)
        {
            int bubbleNum = (int)args[0];
            // Zero counts with the positive values, so isShowAdd is true for 0 as well.
            bool isShowAdd = (bubbleNum >= 0) ? true : false;
            var BubbleWorldPos = (Vector3)args[1];
            GameObject bubbleGO = ViewFactory.InstanceView(
                "UI/Farm/ViewLib/ViewBubbleNumber_FarmExp", "UI/Farm/ViewLib/ViewBubbleNumber_FarmExp");
            SysaRix.EG_Unity.UI.UIRoot.AddChildDycLowLayer(bubbleGO.transform);
            // Scale is reset after parenting, so the bubble's size does not depend on the scale it
            // was created or pooled with.
            bubbleGO.transform.localScale = Vector3.one;
            bubbleGO.GetComponent<ViewBubbleNumber>().SetNumber(bubbleNum, isShowAdd);
            // The bubble is offset from the world point, then placed at that point as the UI camera
            // sees it. Weight uses y 0.45 against 0.3 for experience, so the two bubbles do not
            // overlap.
            bubbleGO.transform.position = ElmeTia.Utils.UGUIUtils.MainWorldPosToUICamWorldPos(BubbleWorldPos + new Vector3(1.2f, 0.3f, 0));
            bubbleGO.GetComponent<ViewBubbleNumber>().StartShow();
        }

        void ShowBubbleWeight(params object[] args)
        {
            // The payload is args[0], an int amount, and args[1], a Vector3 world position; other
            // types make the casts throw.
            int bubbleNum = (int)args[0];
            bool isShowAdd = (bubbleNum >= 0) ? true : false;
            var BubbleWorldPos = (Vector3)args[1];
            GameObject bubbleGO = ViewFactory.InstanceView(
                "UI/Farm/ViewLib/ViewBubbleNumber_FarmWeight", "UI/Farm/ViewLib/ViewBubbleNumber_FarmWeight");
            SysaRix.EG_Unity.UI.UIRoot.AddChildDycLowLayer(bubbleGO.transform);
            bubbleGO.transform.localScale = Vector3.one;
            bubbleGO.GetComponent<ViewBubbleNumber>().SetNumber(bubbleNum, isShowAdd);
            bubbleGO.transform.position = ElmeTia.Utils.UGUIUtils.MainWorldPosToUICamWorldPos(BubbleWorldPos + new Vector3(1.2f, 0.45f, 0));
            bubbleGO.GetComponent<ViewBubbleNumber>().StartShow();
        }

        void OnFeedSelect(params object[] args)
        {
            m_feedItemID = (int)args[0];
            // Passing null resets every slot, including the one just chosen.
            NormalAllFEs(null);
        }

        void OnMPlayerEmptyClick(params object[] args)
        {
            NormalAllFEs(null);
        }

        void OnFeedItemNumSelect(params object[] args)
        {
            // The bag item supplies the name shown in the window, and args[0] of the message is
            // taken as the hole ID.
            var item = Singleton<ModuleManager>.Instance.GetModule<BagItemModule>().GetItemByID(m_feedItemID);
            if(null == item)
            {
                // If the selected feed is not in the bag, no window opens.
                return; //Should Not Be Like This
            }
            Singleton<UIManager>.Instance.OpenWindow("UI/Farm/UIWndFeedItemNumSelect", new UIWndFeedItemNumSelect.FeedParams() {
                HoleID = (int)args[0],
                FeedItemName = item.name,
                FeedItemID = m_feedItemID
            });
        }

        void OnRsqFeedMonster(loginServer.farm.s2c.FeedMonster feedMonster)
        {
            // Only a successful response starts the animation, using the hole's position on the
            // farm map and the feed item ID selected at that moment.
            if(feedMonster.code == FeedMonster.RetCode.RC_OK)
            {
                Vector3 holeWorldPos = Singleton<ModuleManager>.Instance.GetModule<FarmModule>().
                    GameplayFarm.FarmGameMap.GetHolePosByID(feedMonster.holeID);
                m_vFeedAnim.StartShow(m_feedItemID, holeWorldPos);
            }
        }
        #endregion
    }
}
