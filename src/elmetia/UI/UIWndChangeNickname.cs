/*
 * Nickname change window: opening takes a server nickname list as its argument and shows a random
 * pick from it, the random button picks again, and commit sends the shown text to the home module.
 * While enabled, it replaces the text with the account's current nickname whenever user data
 * changes.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;
using ElmeTia.ClientServices;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI
{
	public class UIWndChangeNickname : UIWndWithSimpleAnim
	{
		public Button BtnCommit;
		public Text TextNickname;
		public Button BtnRandom;

		Module.HomeModule m_hm;

		loginServer.account.s2c.GetNicknameList m_getNicknameList;

		protected override void OnEnable()
		{
			base.OnEnable();

			LoginOnlineManager.Instance.MainUserData.OnUserDataChangeEvent.AddListener(OnUserDataChange);
		}

		protected override void OnDisable()
		{
			base.OnDisable();

			// Removed here to match the AddListener in OnEnable.
			LoginOnlineManager.Instance.MainUserData.OnUserDataChangeEvent.RemoveListener(OnUserDataChange);
		}

		protected override void OnOpen(object arg = null)
		{
			base.OnOpen(arg);
			m_getNicknameList = arg as loginServer.account.s2c.GetNicknameList;
			OnRandomName();
		}

		protected override void Init()
		{
			if (m_isInit)
			{
				return;
			}

			m_hm = ModuleManager.Instance.GetModule<Module.HomeModule>();

			BtnCommit.onClick.AddListener(OnCommit);
			BtnRandom.onClick.AddListener(OnRandomName);

			m_isInit = true;
		}

		string GetRandomNickName()
		{
			// Integer Random.Range excludes the maximum, so for Count 5 the index is 0 to 4.
			var index = Random.Range(0, m_getNicknameList.nickName.Count);

			return m_getNicknameList.nickName[index];
		}

		void OnUserDataChange()
		{
			TextNickname.text = LoginOnlineManager.Instance.MainUserData.loginSuccess.nickName;
		}

		void OnRandomName()
		{
			TextNickname.text = GetRandomNickName();
		}

		void OnCommit()
		{
			m_hm.TryChangeNickName(TextNickname.text);
		}
	}
}
