/*
 * One button in the expression picker. SetData stores the express ID and sprite, and a click asks
 * the chat module to send that expression and then close the chat send window.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;
using ElmeTia.ClientServices;
using ElmeTia.Module;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI
{
    public class ViewItemExpressUnit : UIViewUnit
    {
        [SerializeField]
        private int m_expressID;
        [SerializeField]
        private Image m_image;
        [SerializeField]
        private Button m_btnSend;

        /// <summary>
        /// The click handler is wired once per instance in Awake, so SetData can be called again
        /// without adding listeners.
        /// </summary>
        private void Awake()
        {
            m_btnSend.onClick.AddListener(OnBtnSend);
        }

        public void SetData(int expressID, Sprite sprite)
        {
            m_expressID = expressID;
            m_image.sprite = sprite;
        }

        private void OnBtnSend()
        {            
            // Sends whatever ID SetData last stored, or the serialized default if SetData was
            // never called.
            Singleton<ModuleManager>.Instance.GetModule<GameChatModule>().SendExpress(m_expressID);
            Singleton<ModuleManager>.Instance.GetModule<GameChatModule>().CloseChatSendWnd();
        }
    }
}
