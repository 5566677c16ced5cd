/*
 * Rotates a home-screen banner: every three seconds of fixed-step time it asks the mail module for
 * the next inform, shows it as a red size-18 title followed by its content, or hides the banner on
 * null; the button opens the inform box window.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI
{
	public class UIViewHomeBMCenter : UIViewUnit
	{
		const float refreshBMTime = 3.0f;

		[SerializeField]
		private float m_runTime = refreshBMTime;

		public Button BtnOpen;

		public UIViewHomeBroadMessage VHBM;

		int m_informIndex;

		Module.MailModule m_mailM;

		void Awake()
		{
			BtnOpen.onClick.AddListener(OnBtnOpen);
		}

		void Start()
		{
			m_mailM = ModuleManager.Instance.GetModule<Module.MailModule>();
		}

		void FixedUpdate()
		{
			m_runTime += Time.fixedDeltaTime;
			if (refreshBMTime <= m_runTime)
			{
				ShowNextInform();
				m_runTime = 0;
			}
		}

		void ShowNextInform()
		{
			// Skipped until Start has fetched the module.
			if (m_mailM == null)
			{
				return;
			}

			var informContent = m_mailM.GetInformByIndex(ref m_informIndex);
			SetInformContent(informContent);
		}

		void SetInformContent(loginServer.mail.s2c.MailInfo mailInfo)
		{
			if (mailInfo == null)
			{
				VHBM.gameObject.SetActive(false);
				return;
			}
			VHBM.TextContent.text = string.Format("<size=18><color=#ff0000>{0}</color></size>{1}",mailInfo.title,mailInfo.content);
			VHBM.gameObject.SetActive(true);
		}

		void OnBtnOpen()
		{
			UIManager.Instance.OpenWindow("UI/Mail/UIWndInformBox");
		}
	}
}
