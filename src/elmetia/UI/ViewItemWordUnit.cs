/*
 * A preset chat phrase entry: SetData stores an id and label text, and pressing send passes the id
 * to the chat module, then closes the chat send window.
 */
using SysaRix;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI
{
	public class ViewItemWordUnit : SysaRix.EG_Unity.UI.UIViewUnit
	{
		[SerializeField]
		private int m_ID;
		[SerializeField]
		private Text m_textStr;
		[SerializeField]
		private Button m_btnSend;

		void Awake()
		{
			m_btnSend.onClick.AddListener(OnBtnSend);
		}

		public void SetData(int id, string str)
		{
			m_ID = id;
			m_textStr.text = str;
		}

		void OnBtnSend()
		{
			ModuleManager.Instance.GetModule<Module.GameChatModule>().SentChat(m_ID);

			ModuleManager.Instance.GetModule<Module.GameChatModule>().CloseChatSendWnd();
		}
	}
}
