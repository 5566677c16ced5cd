/*
 * Window listing head images: on first Init it creates one item per head image config entry under
 * ContentT and passes each entry's key to the item.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;
using ElmeTia.ClientServices;
using UnityEngine;

namespace ElmeTia.UI
{
	public class UIWndChangeHeadImage : UIWndWithSimpleAnim
	{
		public GameObject UIItemPrefab;
		public Transform ContentT;

		protected override void OnOpen(object arg = null)
		{
			base.OnOpen(arg);
			// Set after base.OnOpen so this layer value is the one kept.
			m_uiLayer = 2500;
		}

		protected override void Init()
		{
			// Guard keeps reopening from creating the items a second time.
			if (m_isInit)
			{
				return;
			}

			foreach (var headImageConfigData in GlobalConfigDataManager.Instance.HeadImageConfigDataMaps)
			{
				var obj = GameObject.Instantiate(UIItemPrefab);
				obj.transform.SetParent(ContentT, false);
				obj.SetActive(true);

				obj.GetComponent<ViewChangeHeadImage>().SetData(headImageConfigData.Key);
			}

			m_isInit = true;
		}
	}
}
