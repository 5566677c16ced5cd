/*
 * Draws the cumulative sign-in progress and fills the milestone chests under it. Show and
 * RefreshSignNum both read the cumulative count from SignAwardModule and recompute the fill. Show
 * also pushes each chest's reward and taken state, while RefreshSignNum updates only their count
 * labels.
 */
using SysaRix.EG_Unity.UI;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using SysaRix;
using ElmeTia.Module;

namespace ElmeTia.UI
{
    public class ViewSignAwardProgressBar : UIViewUnit
    {
        [SerializeField]
        private Image   m_imageProgress;
        [SerializeField]
        private List<ViewCumulativeBox> m_vCBs;
        /// <summary>
        /// Fill level for each reached milestone, indexed in step with CumlativeSignDays.
        /// </summary>
        private float[]     m_progressVs = new float[] { 0.15f, 0.35f, 0.6f, 0.80f, 1.00f };
        private SignAwardModule m_saM;

        private void Awake()
        {
            m_saM = ModuleManager.Instance.GetModule<SignAwardModule>();
        }

        public void Show()
        {
            int signNum = m_saM.GetSignNum(SignAwardModule.ESignType.cumulative);

            ShowProgress(signNum);

            // Bounded by the chest list, the milestone days and the configured entries, whichever
            // is shortest.
            int count = Mathf.Min(new int[]{ m_vCBs.Count, m_saM.CumlativeSignDays.Count, m_saM.SignConfig.totalSign.Count });
            for (int i = 0; i < count; ++i)
            {
                bool isSigned = m_saM.IsSignedInDay(SignAwardModule.ESignType.cumulative, m_saM.CumlativeSignDays[i]);
                m_vCBs[i].SetData(isSigned, signNum, m_saM.SignConfig.totalSign[i].score, m_saM.SignConfig.totalSign[i].present,
                    m_saM.SignConfig.totalSign[i].signDay, m_saM.SignConfig.totalSign[i].memberOrder, m_saM.SignConfig.totalSign[i].memberDays);
            }
        }

        public void RefreshSignNum()
        {
            int signNum = m_saM.GetSignNum(SignAwardModule.ESignType.cumulative);

            ShowProgress(signNum);

            int count = Mathf.Min(new int[] { m_vCBs.Count, m_saM.CumlativeSignDays.Count, m_saM.SignConfig.totalSign.Count });
            for (int i = 0; i < count; ++i)
            {
                m_vCBs[i].RefreshCurDay(signNum);
            }
        }

        /// <summary>
        /// E.g. milestones 3 and 7 with a count of 5: day 3 is reached, so fill is 0.15 and minDay
        /// is 3; 7 is not, so maxDay is 7, and the partial step adds (5 - 3) / (7 - 3) * 0.13 =
        /// 0.065, giving 0.215.
        /// </summary>
        private void ShowProgress(int signNum)
        {
            m_imageProgress.fillAmount = 0;

            int minDay = 0;
            int maxDay = 0;
            for (int i = 0; i < m_saM.CumlativeSignDays.Count; ++i)
            {
                if (signNum < m_saM.CumlativeSignDays[i])
                {
                    maxDay = m_saM.CumlativeSignDays[i];
                    break;
                }

                m_imageProgress.fillAmount = m_progressVs[i];
                minDay = m_saM.CumlativeSignDays[i];
            }

            // Past the last milestone no maxDay is found, so it is raised to minDay.
            maxDay = maxDay < minDay ? minDay : maxDay;
            if (signNum == minDay)
            {
                // 对应签到数一格没填满
                return;
            }

            // 对应签到数大于上一个签到檐的时间，但没有达到当前檐的时间
            m_imageProgress.fillAmount += (float)(signNum - minDay) / (float)(maxDay - minDay) * 0.13f;
        }
    }
}
