/*
 * Draws one tower level button. SetData stores the scene ID and a state value, then picks the
 * background sprite and writes the level number as TextMeshPro sprite tags, one tag per decimal
 * digit. Pressing the button posts MSG_TowerLevelClick with the scene ID and this transform, the
 * pair the room page's click handler reads.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using SysaRix.EG_Unity.UI;
using ElmeTia.Module;
using SysaRix;
using System.Collections.Generic;

namespace ElmeTia.UI
{
    public class ViewItemTowerLevel : UIViewUnit
    {
        public const string MSG_TowerLevelClick = "ViewItemTowerLevel.MSG_TowerLevelClick";

        /// <summary>
        /// 0 未达到这个等级 1 可以进入这个等级 2 已通关这个等级
        /// </summary>
        private int m_stateV;


        [SerializeField] private Image m_image;
        [SerializeField] private TextMeshProUGUI m_meshProUGUI;
        [SerializeField] private Sprite m_lockState;
        [SerializeField] private Sprite m_passState;
        [SerializeField] private Sprite m_canEnter;
        [SerializeField] private Button m_btnEnter;



        public int SceneID { get; set; }

        private void Awake()
        {
            // Hooked once in Awake, so each instance posts one message per press.
            m_btnEnter.onClick.AddListener(OnBtnEnter);
        }

        /// <summary>How a level is drawn: locked, enterable (the next one) or cleared.</summary>
        public enum ShowState
        {
            /// <summary>
            /// Enum values map straight onto m_stateV through the int overload, so Gray (2) draws
            /// the cleared sprite.
            /// </summary>
            Normal = 0,
            Play = 1,
            Gray = 2,
        }

        public void SetData(int pSceneID, ShowState state)
        {
            SetData(pSceneID, (int)state);
        }

        public void SetData(int pSceneID, int stateV)
        {
            SceneID = pSceneID;
            m_stateV = stateV;

            ShowSprite();
            ShowLevelNum();
        }

        private void ShowLevelNum()
        {
            // Locked levels (state 0) show no number at all.
            if (m_stateV == 0)
            {
                m_meshProUGUI.gameObject.SetActive(false);
                return;
            }
            m_meshProUGUI.gameObject.SetActive(true);

            List<int> lstN = new List<int>();

            string nStr = "";
            int n = 0;
            long v = SceneID;
            // Digits are collected lowest first and read back in reverse, and the do-while yields
            // one digit even for 0. Example: 305 gives [5,0,3], then the text
            // <sprite=3><sprite=0><sprite=5>.
            do
            {
                n = (int)(v % 10);
                lstN.Add(n);
                v = v / 10;
            } while (v > 0);

            for (int i = lstN.Count - 1; i >= 0; i--)
            {
                nStr += string.Format("<sprite={0}>", lstN[i]);
            }
            m_meshProUGUI.text = nStr;
        }

        private void ShowSprite()
        {
            switch (m_stateV)
            {
                case 1: m_image.sprite = m_canEnter; break;
                case 2: m_image.sprite = m_passState; break;
                // Any state other than 1 or 2 shows the locked sprite.
                default: m_image.sprite = m_lockState; break;
            }
        }
        private void OnBtnEnter()
        {
            MessageCenterExtensions.PostTypeMessage(MSG_TowerLevelClick, this.SceneID, this.transform);
        }
    }
}
