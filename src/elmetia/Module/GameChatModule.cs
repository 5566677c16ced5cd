/*
 * Runs the in-game quick chat and emoji features. Init loads the emoji sprite atlas. StartUP
 * registers push listeners for 0x010501 to 0x010504 and requests the chat configuration, and the
 * chat widget opens only once that configuration arrives. SentChat and SendExpress fire messages
 * without waiting for a reply. Their server results come back through the listeners and show only
 * errors. Broadcasts from other players are forwarded to public events for the UI. ShutDown
 * removes the listeners and closes the widget.
 */
using SysaRix;
using SysaRix.Codec;
using SysaRix.EG_Core.Utils;
using SysaRix.EG_Debuger;
using SysaRix.EG_Unity;
using SysaRix.EG_Unity.UI;
using gameServer.system.c2s;
using gameServer.system.s2c;
using ElmeTia.ClientServices;
using ElmeTia.ConfigData;
using ElmeTia.GlobalUI;
using ElmeTia.UI;
using ElmeTia.Utils;
using System;
using UnityEngine;
using UnityEngine.U2D;

namespace ElmeTia.Module
{
    // 回话模块
    public class GameChatModule : BusinessModule
    {
        /// <summary>
        /// Raised each time a ChatConfig reply is stored. StartUP also uses it to trigger the
        /// widget opening once.
        /// </summary>
        public EGMessageEvent OnRsqAskChatConfigEvent = new EGMessageEvent();
        public EGMessageEvent<BroadcastChatMsg> OnRsqBroadcastChatMsgEvent = new EGMessageEvent<BroadcastChatMsg>();
        public EGMessageEvent<BroadcastExpress> OnRsqBroadcastExpressEvent = new EGMessageEvent<BroadcastExpress>();
        /// <summary>
        /// Null until the first 0x010500 reply. GetChatWordByID returns an empty string while it is
        /// null.
        /// </summary>
        private gameServer.system.s2c.ChatConfig m_chatConfig = null;
        /// <summary>
        /// Holds the value of TimeUtils.GetTotalSecondsSince1970 from the moment the config was
        /// last stored, and stays 0 until then.
        /// </summary>
        private double m_chatConfigUpdateTime = 0.0f;
        private SpriteAtlas m_gameChatExpressSA = null;
        private UIWidgetGameChat m_uiWidgetGC = null;
        /// <summary>
        /// Both outgoing message objects are reused for every send: only id is overwritten before
        /// each serialization.
        /// </summary>
        private gameServer.system.c2s.SendChat m_sendChat = new gameServer.system.c2s.SendChat();
        private gameServer.system.c2s.SendExpress m_sendExpress = new gameServer.system.c2s.SendExpress();
        public gameServer.system.s2c.ChatConfig ChatConfig => m_chatConfig;
        public double ChatConfigUpdateTime => m_chatConfigUpdateTime;
        
        public override void Init(object arg = null)
        {
            base.Init(arg);

            m_gameChatExpressSA = ResourceManager.LoadAsset<SpriteAtlas>("GameChat/SA_Express01", false);
        }

        /// <summary>
        /// The open-widget listener is attached before the request is sent, so the reply cannot
        /// arrive unobserved.
        /// </summary>
        public void StartUP()
        {
            OnRsqAskChatConfigEvent.AddListener(OpenGameChatUIWidget);
            
            AddChatListeners();

            AskChatConfig();
        }

        public void ShutDown()
        {
            RemoveChatListeners();

            UIManager.Instance.CloseWidget("UI/GameChat/UIWidgetGameChat", null, true);
        }

        /// <summary>
        /// Uses Send rather than SendWaitBack, so no wait prompt appears. The result arrives on the
        /// 0x010501 listener.
        /// </summary>
        public void SentChat(int id)
        {
            m_sendChat.id = id;
            GameServerOnlineManager.Instance.Send(0x010501u, m_sendChat.NSerialize());
        }

        public void SendExpress(int id)
        {
            m_sendExpress.id = id;
            GameServerOnlineManager.Instance.Send(0x010503u, m_sendExpress.NSerialize());
        }

        /// <summary>
        /// Does nothing before the widget has been opened by the config reply.
        /// </summary>
        public void CloseChatSendWnd()
        {
            if (null != m_uiWidgetGC)
            {
                m_uiWidgetGC.CloseChatSendWnd();
            }
        }
        /// <summary>
        /// Scans the config list linearly and returns the first entry whose id matches. It returns
        /// an empty string if the config is missing or no entry matches.
        /// </summary>
        public string GetChatWordByID(int wordID)
        {
            if (null == m_chatConfig)
                return "";

            for (int i = 0; i < m_chatConfig.list.Count; i++)
            {
                if (wordID == m_chatConfig.list[i].id)
                {
                    return m_chatConfig.list[i].msg;
                }
            }

            return "";
        }

        /// <summary>
        /// Maps the ID to a sprite name through the local GameChatExpressConfigDataMaps table.
        /// Returns null if the atlas, the row or the sprite is missing.
        /// </summary>
        public Sprite GetChatExpressSpriteByID(int expressID)
        {
            if (null == m_gameChatExpressSA)
                return null;

            GameChatExpressConfigData configData = null;
            GlobalConfigDataManager.Instance.GameChatExpressConfigDataMaps.TryGetValue(expressID, out configData);
            if (null != configData)
            {
                return m_gameChatExpressSA.GetSprite(configData.SpriteStr);
            }

            return null;
        }
        // 通过Sprite名获取表情Sprite
        public Sprite GetChatExpressSpriteBySpriteStr(string spriteStr)
        {
            // Lets callers that already hold a sprite name skip the ID table lookup.
            if (null == m_gameChatExpressSA)
            {
                return null;
            }
            return m_gameChatExpressSA.GetSprite(spriteStr);
        }
        
        // 请求打开聊天ui
        private void OpenGameChatUIWidget()
        {
            // The listener removes itself first, so a later config reply refreshes data without
            // reopening the widget unless StartUP adds the listener again.
            OnRsqAskChatConfigEvent.RemoveListener(OpenGameChatUIWidget);

            m_uiWidgetGC = UIManager.Instance.OpenWidget("UI/GameChat/UIWidgetGameChat", null, true, false) as UIWidgetGameChat;
        }
        

       /// <summary>
       /// 0x010501 and 0x010503 carry results for this client's own sends, while 0x010502 and
       /// 0x010504 carry broadcasts of other players' messages.
       /// </summary>
       private void AddChatListeners()
        {
            GameServerOnlineManager.Instance.AddProtoLisenter(
                0x010501u,
                OnRsq0x010501,
                null,
                OnlineUtils.Never9999,
                false
            );

            GameServerOnlineManager.Instance.AddProtoLisenter(
                0x010502u,
                OnRsq0x010502,
                null,
                OnlineUtils.Never9999,
                false
            );

            GameServerOnlineManager.Instance.AddProtoLisenter(
                0x010503u,
                OnRsq0x010503,
                null,
                OnlineUtils.Never9999,
                false
            );

            GameServerOnlineManager.Instance.AddProtoLisenter(
                0x010504u,
                OnRsq0x010504,
                null,
                OnlineUtils.Never9999,
                false
            );
        }

        /// <summary>
        /// Codes must match AddChatListeners one to one, or stale handlers stay registered after
        /// ShutDown.
        /// </summary>
        private void RemoveChatListeners()
        {
            GameServerOnlineManager.Instance.RemoveProtoLisenter(
                0x010501u
            );

            GameServerOnlineManager.Instance.RemoveProtoLisenter(
                0x010502u
            );

            GameServerOnlineManager.Instance.RemoveProtoLisenter(
                0x010503u
            );

            GameServerOnlineManager.Instance.RemoveProtoLisenter(
                0x010504u
            );
        }

        private void AskChatConfig()
        {
            UIAPI.ShowDoingWaitMessage("正在请求", "gameServer.system.c2s.ChatConfig");

            gameServer.system.c2s.ChatConfig req = new gameServer.system.c2s.ChatConfig();

            // A failure action keyed by the request name is supplied, and the request uses the
            // normal timeout.
            GameServerOnlineManager.Instance.SendWaitBack(
                0x010500u,
                req.NSerialize(),
                0x010500u,
                OnRsq0x010500,
                OnlineUtils.InstanceOnFailAction("gameServer.system.c2s.ChatConfig"),
                OnlineUtils.NormalTimtOut
            );
        }

        #region Rsq

        private void OnRsq0x010500(byte[] bytes)
        {
            UIAPI.CloseDoingWaitMessage("gameServer.system.c2s.ChatConfig");

            // The whole config is replaced, so words from an earlier reply are not kept.
            m_chatConfig = bytes.NDeserialize<gameServer.system.s2c.ChatConfig>();
            DebugHelper.Log("OnRsq0x010500, chat list count: {0}", m_chatConfig.list.Count);

            m_chatConfigUpdateTime = TimeUtils.GetTotalSecondsSince1970();

            OnRsqAskChatConfigEvent.Invoke();
            
        }

        private void OnRsq0x010501(byte[] bytes)
        {
            gameServer.system.s2c.SendChat rsq = bytes.NDeserialize<gameServer.system.s2c.SendChat>();
            DebugHelper.Log("OnRsq0x010501, code: {0}", rsq.code);

            // Only RC_ERROR shows the server message, and every other code is silently accepted.
            if (gameServer.system.s2c.SendChat.RetCode.RC_ERROR == rsq.code)
            {
                UIAPI.ShowNotifyMessage(rsq.msg);
            }
        }

        /// <summary>
        /// Forwards the decoded broadcast to UI subscribers without checking it.
        /// </summary>
        private void OnRsq0x010502(byte[] bytes)
        {
            BroadcastChatMsg rsq = bytes.NDeserialize<BroadcastChatMsg>();
            DebugHelper.Log("OnRsq0x010502");

            OnRsqBroadcastChatMsgEvent.Invoke(rsq);
        }

        /// <summary>
        /// Same handling as OnRsq0x010501, but for the result of an emoji send.
        /// </summary>
        private void OnRsq0x010503(byte[] bytes)
        {
            gameServer.system.s2c.SendExpress rsq = bytes.NDeserialize<gameServer.system.s2c.SendExpress>();
            DebugHelper.Log("OnRsq0x010503, code: {0}", rsq.code);

            if (gameServer.system.s2c.SendExpress.RetCode.RC_ERROR == rsq.code)
            {
                UIAPI.ShowNotifyMessage(rsq.msg);
            }
        }

        /// <summary>
        /// Forwards emoji broadcasts to subscribers of OnRsqBroadcastExpressEvent.
        /// </summary>
        private void OnRsq0x010504(byte[] bytes)
        {
            BroadcastExpress rsq = bytes.NDeserialize<BroadcastExpress>();
            DebugHelper.Log("OnRsq0x010504");

            OnRsqBroadcastExpressEvent.Invoke(rsq);
        }
        #endregion


    }
}
