/*
 * Keeps the item configuration table and the player's item stacks, both filled from server
 * replies. StartUp clears the player's items and registers handlers for two server-pushed
 * messages: a full item list that replaces what is held, and an add list that is merged into it.
 * AskItemConfig sends a request and shows a waiting message until OnRsq0x000900 stores the config.
 * m_itemInfos and m_itemInfoMap hold the same ItemInfo objects, the map keyed by itemID. Each
 * stack change made by adding is announced with MSG_ItemStackChange, the item ID and the new
 * total.
 */
using System.Collections.Generic;
using SysaRix;
using SysaRix.Codec;
using ElmeTia.ClientServices;
using loginServer.item.s2c;
using ElmeTia.GlobalUI;

namespace ElmeTia.Module
{
    public class BagItemModule : BusinessModule
    {
        public const string MSG_ItemStackChange = "BagItemModule.MSG_ItemStackChange";

        /// <summary>
        /// Item config by itemID; rebuilt on each config reply and empty before the first one.
        /// </summary>
        private Dictionary<int, Item> m_itemConfigMap = new Dictionary<int, Item>();

        private List<ItemInfo> m_itemInfos = new List<ItemInfo>();

        private Dictionary<int, ItemInfo> m_itemInfoMap = new Dictionary<int, ItemInfo>();

        private ItemConfig m_itemConfig;

        /// <summary>
        /// Only the player's item collections are reset here; the config map is kept.
        /// </summary>
        public void StartUp()
        {
            m_itemInfos = new List<ItemInfo>();
            m_itemInfoMap = new Dictionary<int, ItemInfo>();

            //初始化协议回调
            SysaRix.Singleton<LoginOnlineManager>.Instance.AddProtoLisenter(0x000901u, OnRsq0x000901, null, ElmeTia.Utils.OnlineUtils.Never9999, false);
            SysaRix.Singleton<LoginOnlineManager>.Instance.AddProtoLisenter(0x000902u, OnRsq0x000902, null, ElmeTia.Utils.OnlineUtils.Never9999, false);
        }

        public void AskItemConfig()
        {
            // The waiting message is keyed by the request type name, and the same key is used to
            // close it in OnRsq0x000900 and in the failure handler.
            ElmeTia.GlobalUI.UIAPI.ShowDoingWaitMessage("正在请求", "loginServer.item.c2s.ItemConfig");
            var req = new loginServer.item.c2s.ItemConfig();
            SysaRix.Singleton<LoginOnlineManager>.Instance.SendWaitBack(0x000900u, PBSerializer.NSerialize(req), 0x000900u, OnRsq0x000900, ElmeTia.Utils.OnlineUtils.InstanceOnFailAction("loginServer.item.c2s.ItemConfig"), ElmeTia.Utils.OnlineUtils.NormalTimtOut);
        }

        public Item GetItemByID(int id)
        {
            // Returns null until a config reply has been stored, as well as for unknown IDs.
            if (null == m_itemConfig || null == m_itemConfigMap)
            {
                return null;
            }
            Item item = null;
            m_itemConfigMap.TryGetValue(id, out item);
            return item;
        }

        public ItemInfo GetItemInfoByID(int id)
        {
            if (null == m_itemInfos || null == m_itemInfoMap) return null;

            ItemInfo itemInfo = null;
            m_itemInfoMap.TryGetValue(id, out itemInfo);
            return itemInfo;
        }

        public int GetItemStackByID(int id)
        {
            ItemInfo itemInfo = GetItemInfoByID(id);
            // An item the player does not hold counts as stack 0.
            if (null == itemInfo) return 0;
            return itemInfo.stack;
        }

        public void AddItemStack(int pItemID, int addStack)
        {
            ItemInfo itemInfo = null;
            m_itemInfoMap.TryGetValue(pItemID, out itemInfo);
            if (null != itemInfo)
            {
                // The amount is added as given, so a negative value lowers the stack. For example,
                // stack 3 plus 2 posts 5.
                itemInfo.stack += addStack;
                MessageCenterExtensions.PostTypeMessage(MSG_ItemStackChange, itemInfo.itemID, itemInfo.stack);
            }
            else
            {
                // An unknown item is added to both the list and the map, so the two stay in step.
                itemInfo = new ItemInfo() { itemID = pItemID, stack = addStack };
                m_itemInfos.Add(itemInfo);
                m_itemInfoMap.Add(itemInfo.itemID, itemInfo);
                MessageCenterExtensions.PostTypeMessage(MSG_ItemStackChange, itemInfo.itemID, itemInfo.stack);
            }
        }



        #region 数据映射
        private void MapItemConfig(System.Collections.Generic.List<Item> items)
        {
            m_itemConfigMap.Clear();
            for (int i = 0; i < items.Count; ++i)
            {
                // Dictionary.Add throws if the config holds the same itemID twice.
                m_itemConfigMap.Add(items[i].itemID, items[i]);
            }
        }

        private void MapUserItemList(System.Collections.Generic.List<ItemInfo> itemInfos)
        {
            // Rebuilt from the list just received; it posts no change messages, and a repeated
            // itemID throws.
            m_itemInfoMap.Clear();
            for (int i = 0; i < itemInfos.Count; ++i)
            {
                m_itemInfoMap.Add(itemInfos[i].itemID, itemInfos[i]);
            }
        }

        private void MapAddUserItem(System.Collections.Generic.List<ItemInfo> itemInfos)
        {
            if (null == m_itemInfos) m_itemInfos = new System.Collections.Generic.List<ItemInfo>();
            for (int i = 0; i < itemInfos.Count; ++i)
            {
                ItemInfo itemInfo = null;
                m_itemInfoMap.TryGetValue(itemInfos[i].itemID, out itemInfo);
                // An item already held gets the received stack added to it. A new item's received
                // object is stored as it is in both collections.
                if (null != itemInfo)
                {
                    itemInfo.stack += itemInfos[i].stack;
                    MessageCenterExtensions.PostTypeMessage(MSG_ItemStackChange, itemInfo.itemID, itemInfo.stack);
                }
                else
                {
                    m_itemInfos.Add(itemInfos[i]);
                    m_itemInfoMap.Add(itemInfos[i].itemID, itemInfos[i]);
                    MessageCenterExtensions.PostTypeMessage(MSG_ItemStackChange, itemInfos[i].itemID, itemInfos[i].stack);
                }
            }
        }

        #endregion

        #region 网络消息接收处理
        private void OnRsq0x000900(byte[] bytes)
        {
            ElmeTia.GlobalUI.UIAPI.CloseDoingWaitMessage("loginServer.item.c2s.ItemConfig");
            this.m_itemConfig = PBSerializer.NDeserialize<ItemConfig>(bytes);
            SysaRix.EG_Debuger.DebugHelper.Log("OnRsq0x000900");
            this.MapItemConfig(this.m_itemConfig.list);
        }
        private void OnRsq0x000901(byte[] bytes)
        {
            var rsq = PBSerializer.NDeserialize<UserItemList>(bytes);
            // The server list replaces the held list, and the map is rebuilt from it right after.
            this.m_itemInfos = rsq.list;
            SysaRix.EG_Debuger.DebugHelper.Log("OnRsq0x000901");
            this.MapUserItemList(this.m_itemInfos);

        }
        private void OnRsq0x000902(byte[] bytes)
        {
            var rsq = PBSerializer.NDeserialize<AddUserItem>(bytes);
            SysaRix.EG_Debuger.DebugHelper.Log("OnRsq0x000902");
            // Merged into the current items rather than replacing them, posting one change message
            // per entry.
            this.MapAddUserItem(rsq.list);
        }
        #endregion

        #region 调试信息
        #endregion
    }
}
