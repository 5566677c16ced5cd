/*
 * Shows a short-lived popup after a VIP player's sign-in reward, comparing the base coin amount
 * with the multiplied amount and hinting at the next level's multiplier. OnOpen accepts only an
 * OpenParam, fills every label through SetData, plays a sound and starts WaitClose, which closes
 * the window by name after a fixed delay.
 */
using SysaRix.EG_Unity.UI;
using UnityEngine.UI;
using UnityEngine;
using SysaRix;
using System.Collections;
using SysaRix.EG_Debuger;
using ElmeTia.ClientServices;
using ElmeTia.ConfigData;
using ElmeTia.Module;

namespace ElmeTia.UI
{
    public class UIWidgetVIPGetMultScoreCoin : UIWidget
    {
        /// <summary>
        /// Built by the sign-in views from a server reply, where NextVIPLv is the current level
        /// plus one, so it may name a level with no config entry.
        /// </summary>
        public class OpenParam
        {
            public long OrgScoreCoin;
            public long MultScoreCoin;
            public int VIPLv;
            public string MultStr;
            public int NextVIPLv;
        }

        [SerializeField]
        private Text    m_textScoreCoinOrg;
        [SerializeField]
        private Text    m_textScoreCoinMult;
        [SerializeField]
        private Image   m_imageVIPLvIcon;

        [SerializeField]
        private Text    m_textMult;
        [SerializeField]
        private Text    m_textNext;

        private OpenParam   m_openParam;

        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);

            m_openParam = arg as OpenParam;
            // A missing or wrongly typed argument closes the widget at once, so no label is filled
            // and no timer or sound starts.
            if (null == m_openParam)
            {
                DebugHelper.LogError("m_openParam error, is null");
                Close(null, true);
                return;
            }

            SetData();
            // The popup dismisses itself after 1.5 seconds.
            StartCoroutine(WaitClose(waitTime: 1.5f));

            AudioManager.Instance.PlaySoundEffect(AudioManager.Instance.GetItmes);
        }

        private void SetData()
        {
            m_textScoreCoinOrg.text = string.Format("金币x{0}", m_openParam.OrgScoreCoin);
            m_textScoreCoinMult.text = string.Format("{0}", m_openParam.MultScoreCoin);
            m_imageVIPLvIcon.sprite = Singleton<ViewFactoryHelpManager>.Instance.GetVIPSpriteByLv(m_openParam.VIPLv);

            m_textMult.text = string.Format("{0}倍", m_openParam.MultStr);

            // The hint line is shown only if a config entry exists for the next level; when the
            // lookup returns null the line is hidden.
            VIPConfigData vipConfigData = Singleton<GlobalConfigDataManager>.Instance.GetVIPConfigDataByID(m_openParam.NextVIPLv);
            if (null != vipConfigData)
            {
                SignAwardModule sam = Singleton<ModuleManager>.Instance.GetModule<SignAwardModule>();
                m_textNext.text = string.Format("({0}VIP可翻{1}倍哦)", Singleton<ViewFactoryHelpManager>.Instance.GetItemName(vipConfigData.ItemIDStr), sam.GetVIPMultStr(m_openParam.NextVIPLv));
                m_textNext.gameObject.SetActive(true);
            }
            else
            {
                m_textNext.gameObject.SetActive(false);
            }
        }

        private IEnumerator WaitClose(float waitTime)
        {
            // WaitForSeconds counts scaled game time, so a time scale of zero holds the popup
            // open.
            yield return new WaitForSeconds(waitTime);
            Singleton<UIManager>.Instance.CloseWindow(this.name);
            yield break;
        }
        }
}
