/*
 * Plays the charm-item animation. While the widget is open, it listens to the charm module's
 * transfer-item event. For each message it spawns one item view per stacked unit, starting at the
 * sender's seat and told the receiver's seat as its destination. OnOpen fetches the module and the
 * basic game page once and caches them. OnClose removes the listener that OnOpen adds, so open and
 * close must alternate or each message spawns its items more than once.
 */
using SysaRix;
using SysaRix.EG_Unity.RecyclablePool;
using SysaRix.EG_Unity.UI;
using gameServer.item.s2c;
using ElmeTia.ClientServices;
using ElmeTia.Module;
using ElmeTia.UI.GameCharm;
using System.Collections;
using UnityEngine;

namespace ElmeTia.UI
{
    public class UIWidgetGameCharm : UIWidget
    {
        private GameCharmModule m_gcharmM;
        private UIBasicGamePage m_uiBGPage;      
       
        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);
            // Layer 1800 sits this widget below the chat widget, which uses 1900.
            UILayer = 1800;
            if (null == m_gcharmM)
            {
                m_gcharmM = Singleton<ModuleManager>.Instance.GetModule<GameCharmModule>();
            }
            m_gcharmM.OnRsqPlayingTransferItemMsgEvent.AddListener(OnRsqPlayingTransferItemMsg);          

            if (null == m_uiBGPage)
            {
                m_uiBGPage = Singleton<UIManager>.Instance.GetUI<UIBasicGamePage>("UI/BasicGame/UIBasicGamePage");
            }
        }
        protected override void OnClose(object arg = null)
        {
            base.OnClose(arg);
            m_gcharmM.OnRsqPlayingTransferItemMsgEvent.RemoveListener(OnRsqPlayingTransferItemMsg);
        }

        private void OnRsqPlayingTransferItemMsg(PlayingTransferItemMsg playingTransferItemMsg)
        {
            StartCoroutine(StartSpawnCharmItems(playingTransferItemMsg));
        }

        /// <summary>
        /// Spreads the spawns 0.05 s apart, so a stack of 3 gives views at 0, 0.05 and 0.10 s. A
        /// view that fails to instantiate is skipped, but the wait still runs.
        /// </summary>
        private IEnumerator StartSpawnCharmItems(PlayingTransferItemMsg playingTransferItemMsg)
        {
            for (int i = 0; i < playingTransferItemMsg.stack; i++)
            {
                var CharmItemUIGO = ViewFactory.InstanceView(
                    Singleton<GlobalConfigDataManager>.Instance.GameCharmItemBasicUIViewPath,
                    Singleton<GlobalConfigDataManager>.Instance.GameCharmItemBasicUIViewPath);
                if (null != CharmItemUIGO)
                {
                    ConfigData.GameCharmItemConfigData itemcofig = null;
                    // When the item ID has no config entry, itemcofig stays null and the view gets
                    // an empty effect string.
                    Singleton<GlobalConfigDataManager>.Instance.GameCharmItemConfigDataMaps.TryGetValue(playingTransferItemMsg.itemID, out itemcofig);
                    // Passing false keeps local values, so the anchored position set below is read
                    // in this widget's space.
                    CharmItemUIGO.transform.SetParent(transform, false);
                    // Only the first unit of each stack is flagged to pan left.
                    var panDirLeft = (0 == i);
                    CharmItemUIGO.GetComponent<RectTransform>().anchoredPosition = m_uiBGPage.GetChairUIRectPosByID(playingTransferItemMsg.sendChairID);
                    var destPos = m_uiBGPage.GetChairUIRectPosByID(playingTransferItemMsg.receiveChairID);
                    CharmItemUIGO.GetComponent<ViewGameCharmItemEntity>().SetData(
                        m_gcharmM.GetCharmItemSpriteByID(playingTransferItemMsg.itemID),
                        destPos, panDirLeft,
                        itemcofig != null ? itemcofig.FXStr : "");
                }
                yield return new WaitForSeconds(0.05f);
            }
        }
    }
}
