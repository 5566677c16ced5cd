/*
 * Shows a level-up notice for the player's own farm. The open argument is the new level, shown
 * through GameUtils.BasicNum2UITextStr. The widget closes itself after 2.5 seconds, or earlier
 * through its close button; both use the same UIManager path.
 */
using SysaRix;
using SysaRix.EG_Debuger;
using SysaRix.EG_Unity.UI;
using ElmeTia.Farm;
using ElmeTia.Module;
using ElmeTia.Utils;
using loginServer.farm.s2c;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI.Farm
{
	public class UIWidgetSelfFarmLevelUp : UIWidget
	{
        #region Variables
        [SerializeField]
        private TextMeshProUGUI m_tmpuLv;
        [SerializeField]
        private int m_newLv;
        [SerializeField]
		private Button m_btnClose;
        #endregion

        #region Life
        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);
            // The open argument must be a boxed int; a null or any other type makes this cast
            // throw. The serialized value is overwritten on every open.
            m_newLv = (int)arg;
            SetData();
            StartCoroutine(AutoClose());
        }

        IEnumerator AutoClose()
        {
            // WaitForSeconds counts scaled time, so the widget stays up longer while
            // Time.timeScale is below 1.
            yield return new WaitForSeconds(2.5f);
            Singleton<UIManager>.Instance.CloseWidget("UI/Farm/UIWidgetSelfFarmLevelUp", null);
        }

        protected override void Init()
        {
            base.Init();
            m_btnClose.onClick.AddListener(OnBtnClose);
        }
        #endregion

        private void SetData()
        {
            m_tmpuLv.text = GameUtils.BasicNum2UITextStr(m_newLv);
        }

        #region ButtonListener
        private void OnBtnClose()
        {
            // 后续还会用到主农场的弹窗。所以过度关闭所有窗口等方式 都不使用
            Singleton<UIManager>.Instance.CloseWidget("UI/Farm/UIWidgetSelfFarmLevelUp", null);
        }
        #endregion
    }
}
