/*
 * Manages charm items that a player can buy and send to another seat during a game. Init loads the
 * charm sprite atlas. StartUP registers the push listener for transfer broadcasts, requests the
 * item list, and opens the charm widget. The ItemConfig reply fills a dictionary keyed by item ID,
 * which GetCharmItemByID reads. BuyAndSendItem sends a purchase, and a successful reply subtracts
 * the price from both the room copy and the global copy of the player's score. ShutDown removes
 * the listener and closes the widget.
 */
using SysaRix;
using SysaRix.Codec;
using SysaRix.EG_Unity;
using SysaRix.EG_Unity.UI;
using ElmeTia.ClientServices;
using ElmeTia.ConfigData;
using ElmeTia.GlobalUI;
using ElmeTia.UI;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.U2D;
using SysaRix.EG_Core.Utils;
using SysaRix.EG_Debuger;
using gameServer.item.c2s;
using gameServer.item.s2c;
using ElmeTia.Game;
using ElmeTia.Utils;

namespace ElmeTia.Module
{
    // 游戏魅力模块
    public class GameCharmModule : BusinessModule
    {
        /// <summary>
        /// Stays null if the atlas fails to load, and GetCharmItemSpriteByID then returns null for
        /// every ID.
        /// </summary>
        private SpriteAtlas m_gameCharmItemSA = null;
        /// <summary>
        /// Filled only by SetCharmItems from the ItemConfig reply, so lookups return null until
        /// that reply arrives.
        /// </summary>
        private Dictionary<int, gameServer.item.s2c.Item> m_charmItems = new Dictionary<int, gameServer.item.s2c.Item>();
        /// <summary>
        /// Raised with each transfer broadcast pushed on 0x010402, so UI code can react to items
        /// sent between seats.
        /// </summary>
        public EGMessageEvent<PlayingTransferItemMsg> OnRsqPlayingTransferItemMsgEvent = new EGMessageEvent<PlayingTransferItemMsg>();
        private UIWidgetGameCharm m_uiWidgetGCharm = null;

        public override void Init(object arg = null)
        {
            base.Init(arg);

            m_gameCharmItemSA = ResourceManager.LoadAsset<SpriteAtlas>("GameCharm/SA_GameCharm01", false);
        }

        /// <summary>
        /// The listener is added before the config request, and the widget opens at once without
        /// waiting for the item list.
        /// </summary>
        public void StartUP()
        {
            AddChatListeners();
            AskItemConfig();
            
            m_uiWidgetGCharm = UIManager.Instance.OpenWidget("UI/GameCharm/UIWidgetGameCharm", null, true, false) as UIWidgetGameCharm;
        }

        public void ShutDown()
        {
            RemoveChatListeners();
            
            UIManager.Instance.CloseWidget("UI/GameCharm/UIWidgetGameCharm", null, true);
        }

        /// <summary>
        /// The wait message is keyed by the request name, so OnRsq0x010400 can close exactly this
        /// prompt. No failure callback is passed here, whereas BuyAndSendItem supplies one.
        /// </summary>
        public void AskItemConfig()
        {
            UIAPI.ShowDoingWaitMessage("正在请求", "gameServer.item.c2s.ItemConfig");

            gameServer.item.c2s.ItemConfig req = new gameServer.item.c2s.ItemConfig();

            GameServerOnlineManager.Instance.SendWaitBack(
                0x010400u,
                req.NSerialize(),
                0x010400u,
                OnRsq0x010400,
                null,
                OnlineUtils.Never9999
            );
        }

        /// <summary>
        /// Returns null for an unknown ID or before the item list has arrived.
        /// </summary>
        public gameServer.item.s2c.Item GetCharmItemByID(int itemID)
        {
            if (null == m_charmItems)
                return null;

            gameServer.item.s2c.Item retItem = null;
            m_charmItems.TryGetValue(itemID, out retItem);
            return retItem;
        }

        /// <summary>
        /// Shows a wait prompt, then sends item, stack count and target chair. The score is changed
        /// only in OnRsq0x010401, never optimistically here.
        /// </summary>
        public void BuyAndSendItem(int sendItemID, int sendStack, int targetChairID)
        {
            UIAPI.ShowDoingWaitMessage("正在请求", "gameServer.item.c2s.BuyAndSendItem");
            
            gameServer.item.c2s.BuyAndSendItem req = new gameServer.item.c2s.BuyAndSendItem()
            {
                itemID = sendItemID,
                stack = sendStack,
                chairID = targetChairID,
            };

            GameServerOnlineManager.Instance.SendWaitBack(
                0x010401u,
                req.NSerialize(),
                0x010401u,
                OnRsq0x010401,
                OnlineUtils.InstanceOnFailAction("gameServer.item.c2s.BuyAndSendItem"),
                OnlineUtils.NormalTimtOut
            );
        }

        /// <summary>
        /// The sprite name comes from the local GameCharmItemConfigDataMaps table rather than from
        /// the server item list. Returns null when the atlas is missing, the ID has no config row,
        /// or the atlas has no sprite of that name.
        /// </summary>
        public Sprite GetCharmItemSpriteByID(int itemID)
        {
            if (null == m_gameCharmItemSA)
                return null;

            GameCharmItemConfigData configData = null;
            GlobalConfigDataManager.Instance.GameCharmItemConfigDataMaps.TryGetValue(itemID, out configData);
            if (null != configData)
            {
                return m_gameCharmItemSA.GetSprite(configData.SpriteStr);
            }

            return null;
        }

        /// <summary>
        /// Registers 0x010402 as an unsolicited push, unlike the request/reply pairs sent through
        /// SendWaitBack.
        /// </summary>
        private void AddChatListeners()
        {
            GameServerOnlineManager.Instance.AddProtoLisenter(
                0x010402u,
                OnRsq0x010402,
                null,
                OnlineUtils.Never9999,
                false
            );
        }

        private void RemoveChatListeners()
        {
            GameServerOnlineManager.Instance.RemoveProtoLisenter(
                0x010402u
            );
        }

        /// <summary>
        /// A null list returns early and keeps the previous map. Otherwise the map is rebuilt from
        /// scratch.
        /// </summary>
        private void SetCharmItems(List<gameServer.item.s2c.Item> items)
        {
            if (null == items)
                return;
            
            m_charmItems.Clear();

            for(int i =0; i < items.Count; i++)
            {
                // Dictionary.Add throws if the list holds two entries with the same itemID.
                m_charmItems.Add(items[i].itemID,items[i]);
            }
        }

        #region Rsq
        /// <summary>
        /// The reply only refreshes the item table and raises no event.
        /// </summary>
        private void OnRsq0x010400(byte[] bytes)
        {
            UIAPI.CloseDoingWaitMessage("gameServer.item.c2s.ItemConfig");
            //只是用来刷新道具表
            gameServer.item.s2c.ItemConfig rsq = bytes.NDeserialize<gameServer.item.s2c.ItemConfig>();
            
            DebugHelper.Log("OnRsq0x010400, count: {0}", rsq.list);

            SetCharmItems(rsq.list);
        }
        
        private void OnRsq0x010401(byte[] bytes)
        {
            UIAPI.CloseDoingWaitMessage("gameServer.item.c2s.BuyAndSendItem");
            
            gameServer.item.s2c.BuyAndSendItem rsq = bytes.NDeserialize<gameServer.item.s2c.BuyAndSendItem>();

            DebugHelper.Log("OnRsq0x010401");

            // For example, a score of 1000 and a price of 30 leaves 970 in both the room data and
            // the login data. The event fires between the two updates, after the room value has
            // already changed.
            if (0 == rsq.code)
            {
                RoomContextManager.Instance.MainUserInfo.score -= rsq.price;    // 更新房间级信息
                ElmeTiaGameCoreHandler.OnUserScoreChangeEvent.Invoke(RoomContextManager.Instance.MainUserInfo.userID);    // 通知界面更新
                LoginOnlineManager.Instance.MainUserData.scoreInfo.score -= rsq.price;  // 更新全局信息
            }
            else
            {
                // Any non-zero code shows the server's message, and neither score is touched.
                UIAPI.ShowNotifyMessage(rsq.msg);
            }
        }

        /// <summary>
        /// Only forwards the decoded push to subscribers of OnRsqPlayingTransferItemMsgEvent.
        /// </summary>
        private void OnRsq0x010402(byte[] bytes)
        {
            PlayingTransferItemMsg rsq = bytes.NDeserialize<PlayingTransferItemMsg>();

            DebugHelper.Log("OnRsq0x010402");

            OnRsqPlayingTransferItemMsgEvent.Invoke(rsq);
        }
        #endregion
    }
}
