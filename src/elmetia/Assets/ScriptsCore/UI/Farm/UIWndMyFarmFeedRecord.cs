/*
 * Fills one text block with the player's feed history, one line per record. OnOpen takes a
 * MyFarmFeedRecord as its argument. SetData clears the text and appends a line for each entry in
 * the record's list. GetFRStr picks the wording by comparing the sender's game ID with the
 * logged-in user's: a match means the player fed someone else, and any other ID means someone fed
 * the player. Both wordings name the item through BagItemModule and format the record's timestamp
 * as a date.
 */
using SysaRix;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI.Farm
{
    public class UIWndMyFarmFeedRecord : UIWndWithSimpleAnim
    {
        [SerializeField] private Text m_textContent;

        private ElmeTia.Module.FarmModule m_farmModule;
        private ElmeTia.Module.BagItemModule m_bagItemModule;
        private loginServer.farm.s2c.MyFarmFeedRecord m_myfarmFeedRecord;

        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);

            m_myfarmFeedRecord = arg as loginServer.farm.s2c.MyFarmFeedRecord;
            SetData();
        }

        public void SetData()
        {
            m_textContent.text = "";
            List<loginServer.farm.s2c.FeedRecord> listRecord = m_myfarmFeedRecord.list;

            m_farmModule = ModuleManager.Instance.GetModule<ElmeTia.Module.FarmModule>();
            m_bagItemModule = ModuleManager.Instance.GetModule<ElmeTia.Module.BagItemModule>();

            // The text is rebuilt by concatenation for each record, so an empty list leaves the
            // field blank.
            for(int i = 0; i < listRecord.Count; i ++)
            {
                m_textContent.text = m_textContent.text + GetFRStr(listRecord[i]) + "\n";
            }
        }

        private string GetFRStr(loginServer.farm.s2c.FeedRecord feedRecord)
        {
            if (feedRecord.sendGameID == Singleton<ClientServices.LoginOnlineManager>.Instance.MainUserData.loginSuccess.gameID)
            {
                return string.Format( 
                    "您给{0}（游戏ID:{1}）的动物投喂了{2}点{3}  {4}", 
                    feedRecord.receiveName, 
                    feedRecord.receiveGameID, 
                    feedRecord.sendNum,
                    m_bagItemModule.GetItemByID(feedRecord.feedItemID).name,
                    SysaRix.EG_Core.Utils.TimeUtils.StampToDateTime(feedRecord.recordTime).ToString()

                    );
            }
            else
            {
                return string.Format("{0}（游戏ID:{1}）给您的动物投喂了{2}点{3} {4}",
                    feedRecord.sendName,
                    feedRecord.sendGameID,
                    feedRecord.sendNum,
                    m_bagItemModule.GetItemByID(feedRecord.feedItemID).name,
                    SysaRix.EG_Core.Utils.TimeUtils.StampToDateTime(feedRecord.recordTime).ToString()
                    );
            }
        }
    }
}
