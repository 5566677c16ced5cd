/*
 * Fills the chat-word picking list with one ViewItemWordUnit per entry in the chat module's chat
 * config, passing each entry's ID and message. The list is rebuilt on enable when it was never
 * built or when the module's config update time is newer than the one last used. A config refresh
 * in the module therefore shows up the next time the list opens.
 */
using SysaRix;
using SysaRix.EG_Unity.RecyclablePool;
using SysaRix.EG_Unity.UI;
using SysaRix.EG_Unity.Utils;
using ElmeTia.ClientServices;
using ElmeTia.Module;
using UnityEngine;

namespace ElmeTia.UI
{
    public class ViewGameChatWordSelect : UIViewUnit
    {
        [SerializeField]
        private GameObject m_VIUnitPrefab;
        [SerializeField]
        private Transform m_ContentT;

        public bool IsInit;

        private void OnEnable()
        {
            Init();
            Show();
        }

        private void Show()
        {
            
        }

        private void Init()
        {            
            var gameChatM = Singleton<ModuleManager>.Instance.GetModule<GameChatModule>();
            // A newer config time clears IsInit so the list below is rebuilt. Because
            // m_useChatConfigTime starts at -1, any update time above -1 triggers the first build.
            if (m_useChatConfigTime < gameChatM.ChatConfigUpdateTime)
            {
                this.m_useChatConfigTime = gameChatM.ChatConfigUpdateTime;
                this.IsInit = false;
            }
            if (true == this.IsInit)
            {
                return;
            }
            // Deleting the old children first keeps a rebuild from duplicating entries.
            GameObjectUtils.DelAllChilds(m_ContentT);
            foreach (gameServer.system.s2c.Chat chatStr in gameChatM.ChatConfig.list)
            {
                GameObject express = GameObject.Instantiate(m_VIUnitPrefab);
                express.transform.SetParent(m_ContentT, false);
                express.SetActive(true);
                express.GetComponent<ViewItemWordUnit>().SetData(chatStr.id, chatStr.msg);
            }
            this.IsInit = true;
        }

        private double m_useChatConfigTime = -1;
    }
}
