/*
 * Waits for the node list the login server sends under code 0x000200 and keeps it. While a login
 * is recorded, it indexes the list by node ID and opens HomeModule. StartUp must run first: it
 * shows the wait message and registers the listener whose handler closes that message. Lookups go
 * through the node ID map, which stays empty until a non-empty list arrives during a login.
 */
using System.Collections.Generic;
using SysaRix;
using SysaRix.Codec;
using SysaRix.EG_Debuger;
using ElmeTia.ClientServices;
using ElmeTia.GlobalUI;
using ElmeTia.Utils;
using ElmeTia.ConfigData;
using loginServer.server.s2c;
namespace ElmeTia.Module
{
    public class ServerInfoModule : BusinessModule
    {
        /// <summary>
        /// Fixed node IDs that can be passed to GetNoteItemByNodeID.
        /// </summary>
        public const uint NodeID_HMBeginner = 100; //新手场
        public const uint NodeID_HMAdvanced = 101; //明晶场
        public const uint NodeID_HMDeluxe = 102; //特级场
        public const uint NodeID_HMClimbTower = 110; //闯关场

        public void StartUp()
        {
            UIAPI.ShowDoingWaitMessage("正在请求", "loginServer.server.s2c.NodeList");
            // This registers a listener rather than sending a request. The wait message shown
            // above is closed only when a node list arrives.
            LoginOnlineManager.Instance.AddProtoLisenter(0x000200u, OnRsq0x000200,
                null, OnlineUtils.Never9999, true);
        }

        private NodeList m_nodeList;
        private Dictionary<uint,NodeList.NodeItem> m_nodeItemMaps = new Dictionary<uint, NodeList.NodeItem>();

        /// <summary>
        /// Returns null for an ID that is not in the map, including before any list has been
        /// mapped.
        /// </summary>
        public NodeList.NodeItem GetNoteItemByNodeID(uint nodeID)
        {
            if (null == m_nodeItemMaps)
            {
                return null;
            }
            NodeList.NodeItem nodeItem = null;
            m_nodeItemMaps.TryGetValue(nodeID, out nodeItem);
            return nodeItem;
        }

        void MapNodeItems(List<NodeList.NodeItem> nodeItems)
        {
            // Clearing first means a later list fully replaces the old mapping. Dictionary.Add
            // throws ArgumentException if the list repeats a nodeID.
            m_nodeItemMaps.Clear();
            for (int index = 0; index < nodeItems.Count; index++)
            {
                m_nodeItemMaps.Add(nodeItems[index].nodeID,nodeItems[index]);
            }
        }

        #region ---RESPONSE---


        void OnRsq0x000200(byte[] bytes)
        {
            UIAPI.CloseDoingWaitMessage("loginServer.server.s2c.NodeList");
            NodeList nodeList = bytes.NDeserialize<NodeList>();
            DebugHelper.Log("Rsq 200  NodeList.count : {0}", nodeList.list.Count);
            m_nodeList = nodeList;
            if (0 < nodeList.list.Count)
            {
                // Without a login result, m_nodeList is still stored, but the map is not rebuilt
                // and HomeModule is not shown.
                if (null == LoginOnlineManager.Instance.MainUserData.loginSuccess)
                {
                    return;//如果未登陆 或 断线重登 不再弹出提示模块
                }

                MapNodeItems(nodeList.list);
                ModuleManager.Instance.ShowModule("HomeModule");
            }
            else
            {
                DebugHelper.LogWarning("loginServer.server.s2c.NodeList count <= 0");
                UIAPI.ShowWndMsgBoxAuotClose("loginServer.server.s2c.NodeList count <= 0");
            }
        }

        #endregion


    }
}
