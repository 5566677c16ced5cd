/*
 * Confirmation window shown after a phone binding. On each open it reads the bound phone number
 * from the login account module and shows it in the form AccountUtils.ConvertPhoneNumStr produces.
 */
using UnityEngine;
using UnityEngine.UI;


using SysaRix;
using SysaRix.EG_Unity.UI;
using ElmeTia.Module;
using ElmeTia.Utils;

namespace ElmeTia.UI.LoginAccount
{
    public class UIWndABPSuccessed : UIWndWithSimpleAnim
    {
        [SerializeField]
        Text m_textPhone;

        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);

            SetData();
        }

        private void SetData()
        {
            var laModule = Singleton<ModuleManager>.Instance.GetModule<LoginAccountModule>();
            m_textPhone.text = AccountUtils.ConvertPhoneNumStr(laModule.GetUserBindPhoneNum());
        }
    }
}
