/*
 * Shows quick-chat feedback over the seats. While open, it listens for broadcast chat words and
 * expressions from the chat module and shows a timed bubble at the seat that sent each one. Its
 * buttons open and close the small chat-picking window. Each seat slot owns a word bubble and an
 * expression bubble at the same list index, and showing one hides the other, so a seat shows one
 * bubble at a time. Handlers are added in OnOpen and removed in OnClose, while Init wires the
 * buttons once, guarded by m_isInit.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ElmeTia.Module;
using ElmeTia.ClientServices;

namespace ElmeTia.UI
{
    public class UIWidgetGameChat : UIWidget
    {
        [SerializeField]
        private Button m_btnClose;
        [SerializeField]
        private Button m_btnOpenMiniWndChatSend;
        [SerializeField]
        private ViewTabCenter m_miniWndChatSelect;
        [SerializeField]
        private List<ViewGameChatWordBubble> m_vGCWordBubbles;
        [SerializeField]
        private List<ViewGameChatExpressBubble> m_vGCExpressBubbles;

        private GameChatModule m_gcM;
        private UIBasicGamePage m_uiBGPage;

        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);
            UILayer = 1900;
            if (null == m_gcM)
            {
                m_gcM = Singleton<ModuleManager>.Instance.GetModule<GameChatModule>();
            }
            m_gcM.OnRsqBroadcastChatMsgEvent.AddListener(OnRsqBroadcastChatMsg);
            m_gcM.OnRsqBroadcastExpressEvent.AddListener(OnRsqBroadcastExpress);
            
            if (null == m_uiBGPage)
            {
                m_uiBGPage = Singleton<UIManager>.Instance.GetUI<UIBasicGamePage>("UI/BasicGame/UIBasicGamePage");
            }
        }

        protected override void Init()
        {
            if (this.m_isInit)
            {
                return;
            }
            m_btnOpenMiniWndChatSend.onClick.AddListener(OnBtnOpenMiniWndChatSend);
            m_btnClose.onClick.AddListener(CloseChatSendWnd);
            this.m_isInit = true;
        }

        protected override void OnClose(object arg = null)
        {
            base.OnClose(arg);
            m_gcM.OnRsqBroadcastChatMsgEvent.RemoveListener(OnRsqBroadcastChatMsg);
            m_gcM.OnRsqBroadcastExpressEvent.RemoveListener(OnRsqBroadcastExpress);
        }

        private void OnBtnOpenMiniWndChatSend()
        {
            m_miniWndChatSelect.gameObject.SetActive(true);
        }

        private void OnRsqBroadcastChatMsg(gameServer.system.s2c.BroadcastChatMsg broadcastChatMsg)
        {
            // Drops the message when a dependency is missing or chairID is outside 1..Count of the
            // word list. With five bubbles, for example, chairID 0 or 6 is ignored.
            if (null == m_gcM || null == m_uiBGPage || null == m_vGCWordBubbles || m_vGCWordBubbles.Count < broadcastChatMsg.chairID || 0 >= broadcastChatMsg.chairID)
            {
                return;
            }
            var viewChairID = broadcastChatMsg.chairID;
            // The local player's own chair always uses slot 4. Every other chair is mapped to a
            // slot by the basic game page.
            var viewIndex = 4;
            if (viewChairID != Singleton<RoomContextManager>.Instance.MainUserInfo.chairID)
            {
                viewIndex = m_uiBGPage.GetViewIndexByChairID(viewChairID);
            }
            // A 3 s live time restarts the bubble's countdown, which its FixedUpdate uses to
            // deactivate it again.
            m_vGCWordBubbles[viewIndex].RemainLiveTime = 3.0f;
            m_vGCWordBubbles[viewIndex].SetData(m_gcM.GetChatWordByID(broadcastChatMsg.id));
            m_vGCExpressBubbles[viewIndex].SetVisible(false);
            m_vGCWordBubbles[viewIndex].SetVisible(true);
        }

        private void OnRsqBroadcastExpress(gameServer.system.s2c.BroadcastExpress broadcastExpress)
        {
            // Same chair range check as the word handler, but measured against the expression
            // list's count.
            if (null == m_gcM || null == m_uiBGPage || null == m_vGCExpressBubbles || m_vGCExpressBubbles.Count < broadcastExpress.chairID || 0 >= broadcastExpress.chairID)
            {
                return;
            }
            var viewChairID = broadcastExpress.chairID;
            // Slot 4 again stands for the local player's chair, matching the word handler so both
            // bubbles of a seat share an index.
            var viewIndex = 4;
            if (viewChairID != Singleton<RoomContextManager>.Instance.MainUserInfo.chairID)
            {
                viewIndex = m_uiBGPage.GetViewIndexByChairID(viewChairID);
            }
            m_vGCExpressBubbles[viewIndex].RemainLiveTime = 3.0f;
            m_vGCExpressBubbles[viewIndex].SetData(m_gcM.GetChatExpressSpriteByID(broadcastExpress.id));
            m_vGCWordBubbles[viewIndex].SetVisible(false);
            m_vGCExpressBubbles[viewIndex].SetVisible(true);
        }

        /// <summary>
        /// Public so other views can hide the picking window. Init also wires the close button to
        /// it.
        /// </summary>
        public void CloseChatSendWnd()
        {
            m_miniWndChatSelect.gameObject.SetActive(false);
        }
    }
}
