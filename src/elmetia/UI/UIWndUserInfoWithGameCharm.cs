/*
 * Popup showing one seated player's profile, with buttons to buy and send charm items to that
 * player. OnOpen expects the chair ID boxed as an int in arg, caches the charm module and fills
 * the fields from the room context's user at that chair. Each item button takes its price from the
 * module's item data and routes its use event to SendCharmItem. SendCharmItem sends to the stored
 * user and then closes this window by its resource path.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;
using gameServer.item;
using gameServer.login.s2c;
using ElmeTia.ClientServices;
using ElmeTia.Module;
using ElmeTia.UI.GameCharm;
using ElmeTia.UI.SimpleUserInfo;
using ElmeTia.Utils;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI
{
    public class UIWndUserInfoWithGameCharm : UIWndWithSimpleAnim
    {      
        [SerializeField]
        private Text m_textGameID;
        [SerializeField]
        private Text m_extNickName;
        [SerializeField]
        private Image m_imageMale;
        [SerializeField]
        private Image m_imageFamle;        
        [SerializeField]
        private Text m_textScoreCoin;            
        [SerializeField]
        private ViewUserInfoHead m_vUIHead;
        [SerializeField]
        private List<ViewItemGameCharmItem> m_vIGCItems;
        [SerializeField]
        private Toggle m_toggleTenMult;

        private GameCharmModule m_gcM;
        private UserInfo m_userInfo;

        public void SetPos(Vector3 pos)
        {
            UIWndT.transform.localPosition = pos;
        }

        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);
            // The direct cast means a null or non-int argument throws here, before any field is
            // filled.
            int userChairID = (int)arg;
            if (null == m_gcM)
            {
                m_gcM = Singleton<ModuleManager>.Instance.GetModule<GameCharmModule>();
            }
            SetBasicData(userChairID);
        }        

        private void SetBasicData(int chairID)
        {
            // The seat is resolved on the main user's own table. A null result means nobody sits
            // in that chair.
            m_userInfo = Singleton<RoomContextManager>.Instance.GetUserInfoByChairID(Singleton<RoomContextManager>.Instance.MainUserInfo.tableID, chairID);
            // An empty seat clears the shown fields and the item buttons.
            if (null == m_userInfo)
            {
                m_textGameID.text = "";
                m_extNickName.text = "";
                m_textScoreCoin.text = "";
                m_imageMale.gameObject.SetActive(false);
                m_imageFamle.gameObject.SetActive(false);
                for (int i = 0; i < m_vIGCItems.Count; i++)
                {
                    m_vIGCItems[i].OnBtnUseEvent.RemoveListener(SendCharmItem);
                }
                return;
            }
            m_textGameID.text = "游戏ID: " + m_userInfo.gameID;
            m_extNickName.text = m_userInfo.nickName ?? "";
            m_vUIHead.SetUserInfo(m_userInfo.faceID,m_userInfo.memberOrder);
            // Gender 0 shows the male icon, and any other value shows the female one.
            if (0 == m_userInfo.gender)
            {
                m_imageMale.gameObject.SetActive(true);
                m_imageFamle.gameObject.SetActive(false);
            }
            else
            {
                m_imageMale.gameObject.SetActive(false);
                m_imageFamle.gameObject.SetActive(true);
            }
            m_textScoreCoin.text = GameUtils.PlayerScore2Str(m_userInfo.score);

            for (int i = 0; i < m_vIGCItems.Count; i++)
            {
                // A button whose item ID has no module entry gets neither a price nor a listener
                // in this call.
                var item = m_gcM.GetCharmItemByID(m_vIGCItems[i].ItemID);
                if (null != item)
                {
                    m_vIGCItems[i].SetData(item.price);
                    // AddListener drops an earlier registration first, so one click sends the
                    // item once.
                    m_vIGCItems[i].OnBtnUseEvent.AddListener(SendCharmItem);
                }
            }            
        }

        private void SendCharmItem(int itemID)
        {            
            // With the ten-times toggle on, the module receives a multiplier of 10 instead of 1.
            var useNumMult = m_toggleTenMult.isOn ? 10 : 1;
            // Uses the chair stored from the last SetBasicData call, so the item goes to the
            // player shown.
            m_gcM.BuyAndSendItem(itemID, useNumMult, m_userInfo.chairID);
            Singleton<UIManager>.Instance.CloseWindow("UI/GameCharm/UIWndUserInfoWithGameCharm");
        }        
    }
}
