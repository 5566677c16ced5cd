/*
 * Pages through VIP descriptions, one GameObject per page in VIPInfoGOs. The left and right
 * buttons step through the pages, and each open starts again at the first page. The pay button
 * asks StoreModule to open the store on the Normal tab, then closes this window.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SysaRix.EG_Unity.UI;
using SysaRix;

namespace ElmeTia.UI
{
    public class UIWndVIPInfos : UIWndWithSimpleAnim
    {
        public List<GameObject> VIPInfoGOs;
        public Button BtnPay;
        public Button BtnLeft;
        public Button BtnRight;

        /// <summary>
        /// 显示第几个VIP说明
        /// </summary>
        [SerializeField]
        private int m_curInfoIndex = 0;

        /// <summary>
        /// 目前显示中的说明
        /// </summary>
        private GameObject m_curShowInfoGO = null;

        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);

            // Resets so every open starts at the first page, whatever page was left open before.
            m_curInfoIndex = 0;

            ShowInfo();
        }


        protected override void Init()
        {
            if (m_isInit)
            {
                return;
            }

            BtnPay.onClick.AddListener(OnBtnPay);
            BtnLeft.onClick.AddListener(OnBtnLeft);
            BtnRight.onClick.AddListener(OnBtnRight);

            m_isInit = true;
        }

        private void ShowInfo()
        {
            // Any out-of-range index falls back to the first page instead of indexing past the
            // list.
            if (0 > m_curInfoIndex || VIPInfoGOs.Count <= m_curInfoIndex)
            {
                m_curInfoIndex = 0;
            }

            // Hides the previously shown page so only one page is active at a time.
            if (null != m_curShowInfoGO)
            {
                m_curShowInfoGO.gameObject.SetActive(false);
            }

            m_curShowInfoGO = VIPInfoGOs[m_curInfoIndex];
            m_curShowInfoGO.gameObject.SetActive(true);

            // Left is hidden on the first page and right on the last. With a single page, both are
            // hidden.
            BtnLeft.gameObject.SetActive(0 == m_curInfoIndex ? false : true);
            BtnRight.gameObject.SetActive(VIPInfoGOs.Count - 1 == m_curInfoIndex ? false : true);
        }

        private void OnBtnLeft()
        {
            // Clamping keeps the index in range. With 3 pages at index 0, this gives Clamp(-1, 0,
            // 2) = 0 and the page stays the same.
            m_curInfoIndex = Mathf.Clamp(m_curInfoIndex - 1, 0, VIPInfoGOs.Count - 1);
            ShowInfo();
        }

        private void OnBtnRight()
        {
            m_curInfoIndex = Mathf.Clamp(m_curInfoIndex + 1, 0, VIPInfoGOs.Count - 1);
            ShowInfo();
        }

        private void OnBtnPay()
        {
            // Requests the store on the Normal tab before closing this window.
            Singleton<ModuleManager>.Instance.GetModule<Module.StoreModule>().AskOpenUI(UIWndStore.EUIStateType.Normal);
            Singleton<UIManager>.Instance.CloseWindow("UI/VIPInfos/UIWndVIPInfos");
        }
    }
}
