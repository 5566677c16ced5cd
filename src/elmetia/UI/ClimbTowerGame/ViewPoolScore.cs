/*
 * Shows a score as a row of digit images, picking one sprite per decimal digit from a list indexed
 * by digit value. The info button opens the pool score window.
 */
using System;
using System.Collections.Generic;
using SysaRix;
using SysaRix.EG_Unity.UI;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI.ClimbTowerGame
{
    public class ViewPoolScore : UIViewUnit
    {
        [SerializeField]
        private Button m_btnInfo;
        
        [SerializeField]
        private List<Sprite> m_numbers;

        [SerializeField]
        private List<Image> m_imageNums;

        private void Awake()
        {
            m_btnInfo.onClick.AddListener(OnBtnInfo);
        }

        public void SetData(long scoreCoin)
        {
            // Digits are collected least significant first, so 305 gives 5, 0, 3 and image 0 holds
            // the ones place.
            List<int> ints = new List<int>();

            int rem   = 0;
            long temp = scoreCoin;
            
            // The do-while loop makes a score of 0 still produce one digit. Digits beyond the
            // number of images are not shown.
            do
            {
                rem = (int)(temp % 10);
                ints.Add(rem);
                temp /= 10;
                
            } while (temp > 0);
            
            // Every digit image is set, the unused high ones to 0.
            for (int i = 0; i < m_imageNums.Count; i++)
            {
                if (i >= ints.Count)
                {
                    m_imageNums[i].sprite = m_numbers[0];
                }
                else
                {
                    m_imageNums[i].sprite = m_numbers[ints[i]];
                }
            }
        }

        private void OnBtnInfo()
        {
            Singleton<UIManager>.Instance.OpenWindow("UI/ClimbTowerGame/Room/UIWndPoolScoreInfo");
        }
    }
}
