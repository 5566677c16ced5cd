/*
 * Builds the sign-in page once two server answers are in: the sign configuration and the player's
 * own sign record. Show subscribes and sends both requests, and each callback clears its own wait
 * flag before calling WaitToShow. The row of continuous slots and the cumulative progress bar are
 * filled only after whichever answer comes last.
 */
using SysaRix.EG_Unity.UI;
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;
using SysaRix;
using ElmeTia.Module;

namespace ElmeTia.UI
{
    public class ViewSignAward : UIViewUnit
    {
        [SerializeField]
        private List<ViewContinuousSignBtn> m_vCSBtns;

        [SerializeField]
        private ViewSignAwardProgressBar    m_vSAPBar;

        [SerializeField]
        private Button  m_BtnOpenInfo;

        [SerializeField]
        private Button  m_BtnCloseInfo;

        private SignAwardModule m_saM;
        
        /// <summary>
        /// Set back to true on each Show, and drawing waits until both callbacks have cleared them.
        /// </summary>
        private bool    m_isWaitSignConfig = true;
        private bool    m_isWaitMySignInfo = true;

        private void Awake()
        {
            m_BtnOpenInfo.onClick.AddListener(OnBtnOpenInfo);
            m_BtnCloseInfo.onClick.AddListener(OnBtnCloseInfo);
        }

        /// <summary>
        /// Listeners added in Show are dropped here so the module stops calling back into a
        /// destroyed view.
        /// </summary>
        private void OnDestroy()
        {
            if (null != m_saM)
            {
                m_saM.OnRsqAskSignConfigEvent.RemoveListener(OnAskSignConfig);
                m_saM.OnRsqAskMySignInfoEvent.RemoveListener(OnAskMySignInfo);
            }
        }

        public void Show()
        {
            if (null == m_saM)
            {
                m_saM = ModuleManager.Instance.GetModule<SignAwardModule>();   
            }

            m_isWaitSignConfig = true;
            m_saM.OnRsqAskSignConfigEvent.AddListener(OnAskSignConfig);
            m_saM.AskSignConfig();

            m_isWaitMySignInfo = true;
            m_saM.OnRsqAskMySignInfoEvent.AddListener(OnAskMySignInfo);
            m_saM.AskMySignInfo();

            // The info panel starts closed, and the open and close buttons only toggle the close
            // button's object.
            m_BtnCloseInfo.gameObject.SetActive(false);
        }

        private void WaitToShow()
        {
            if (m_isWaitSignConfig ||
                m_isWaitMySignInfo)
            {
                return;
            }

            ShowContinuous();

            m_vSAPBar.gameObject.SetActive(true);
            m_vSAPBar.Show();
        }

        private void ShowContinuous()
        {
            int signNum = m_saM.GetSignNum(SignAwardModule.ESignType.continuous);

            // Iterates over the shorter of the slot list and the configured entries, so extra
            // slots stay untouched and extra entries are not shown.
            int count = Mathf.Min(m_vCSBtns.Count, m_saM.SignConfig.continueSign.Count);
            for (int i = 0; i < count; ++i)
                {
                // Days are numbered from 1, so slot i asks about day i + 1.
                bool isSigned = m_saM.IsSignedInDay(SignAwardModule.ESignType.continuous, i + 1);
                m_vCSBtns[i].SetData(isSigned, signNum, m_saM.SignConfig.continueSign[i].signDay, m_saM.SignConfig.continueSign[i].score,
                    m_saM.SignConfig.continueSign[i].present, m_saM.SignConfig.continueSign[i].memberOrder, m_saM.SignConfig.continueSign[i].memberDays);
            }
        }

        private void OnAskSignConfig()
        {
            m_isWaitSignConfig = false;
            WaitToShow();
        }

        private void OnAskMySignInfo()
        {
            m_isWaitMySignInfo = false;
            WaitToShow();
        }

        private void OnBtnOpenInfo()
        {
            m_BtnCloseInfo.gameObject.SetActive(true);
        }

        private void OnBtnCloseInfo()
        {
            m_BtnCloseInfo.gameObject.SetActive(false);
        }
    }
}
