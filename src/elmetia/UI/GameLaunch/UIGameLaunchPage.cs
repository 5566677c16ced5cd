/*
 * A loading page that polls a LaunchProgressData every frame and mirrors it into a step label, a
 * slider and a percentage text. In normal mode Progress is read as a 0 to 100 percentage. In
 * download mode the downloaded size over the needed size drives the slider and the percentage,
 * capped at 1.
 */
using SysaRix;
using SysaRix.EG_Debuger;
using SysaRix.EG_Unity.UI;
using ElmeTia.GameLaunchData;
using UnityEngine.UI;

namespace ElmeTia.UI.GameLaunch
{
    public class UIGameLaunchPage : UIPage
    {
        public Slider SliderLoading;
        public Text UITextProgress;
        public Text UITextStep;
        
        private LaunchProgressData m_LaunchProgressData;
        
        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);
            m_LaunchProgressData = arg as LaunchProgressData;
            // Without data the page logs and returns, and Update then does nothing because the
            // field stays null.
            if (m_LaunchProgressData == null)
            {
                DebugHelper.LogError("m_LaunchProgressData is null");
                return;
            }
            SliderLoading.value = 0;
            UITextProgress.text = "";
        }

        private void Update()
        {
            if (m_LaunchProgressData == null)
                return;

            if (!m_LaunchProgressData.IsShowDownloadSize)
            {
                UITextStep.text = m_LaunchProgressData.StepActionStr;
                // A Progress of 45 gives a slider value of 0.45 and the text 45%.
                SliderLoading.value = m_LaunchProgressData.Progress / 100.0f ;
                UITextProgress.text = string.Format("{0}%", m_LaunchProgressData.Progress);
            }
            else
            {
                // The step text gets the downloaded amount appended with one decimal place.
                UITextStep.text = string.Format("{0}   {1:N1}MB", m_LaunchProgressData.StepActionStr,
                    m_LaunchProgressData.DownloadedSize);
                var progress = m_LaunchProgressData.DownloadedSize / m_LaunchProgressData.NeedDownloadSize;
                // The cap keeps the bar from overfilling: 150 of 120 becomes 1 and shows 100%.
                progress = progress > 1 ? 1 : progress;
                SliderLoading.value = progress;
                UITextProgress.text = string.Format("{0:N0}%",progress * 100);
            }

        }
    }
}
