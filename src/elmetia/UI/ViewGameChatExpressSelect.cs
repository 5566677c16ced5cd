/*
 * Fills the expression-picking list. On enable, it builds one ViewItemExpressUnit from the prefab
 * per entry in the expression config map. Each unit gets the entry key as its express ID and the
 * sprite the chat module resolves from the entry's sprite string. The list is built only once;
 * while IsInit is true, rebuilding is skipped, and clearing it forces a rebuild on the next
 * enable.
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
    public class ViewGameChatExpressSelect : UIViewUnit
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
            if (true == this.IsInit)
            {
                return;
            }
            // Old children are deleted first so a rebuild does not duplicate entries.
            GameObjectUtils.DelAllChilds(m_ContentT);
            var gameChatM = Singleton<ModuleManager>.Instance.GetModule<GameChatModule>();            
            foreach (var expressItem in Singleton<GlobalConfigDataManager>.Instance.GameChatExpressConfigDataMaps)
            {
                GameObject express = GameObject.Instantiate(m_VIUnitPrefab);                
                express.transform.SetParent(m_ContentT, false);
                // The clone is activated explicitly, so the prefab itself may be kept inactive.
                express.SetActive(true);
                express.GetComponent<ViewItemExpressUnit>().SetData(expressItem.Key, gameChatM.GetChatExpressSpriteBySpriteStr(expressItem.Value.SpriteStr));
            }
            IsInit = true;
        }
    }
}
