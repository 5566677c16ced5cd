/*
 * Runs a tab control. On Awake it gives each button its tab ID, subscribes OnTabSwitch to the
 * button's event, and then shows the first tab. A switch hides every other button and view and
 * shows the chosen one.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;
using System.Collections.Generic;

namespace ElmeTia.UI
{
    public class ViewTabCenter : UIViewUnit
    {
        [System.Serializable]
        public class TabUnitInfo
        {
            public int TabID;
            public ViewTabSwitchShowBtn TabBtn;
            public UnityEngine.GameObject TabViewGO;
        }

        [UnityEngine.SerializeField]
        protected List<TabUnitInfo> m_tabUnitInfos;

        protected virtual void Awake()
        {
            Init();
            ShowFirstTab();
           
        }

        protected virtual void Init()
        {
            for (int i = 0; i < m_tabUnitInfos.Count; i++)
            {
                // The button gets the ID here, so the event it raises can report which tab was
                // picked.
                m_tabUnitInfos[i].TabBtn.TabID = m_tabUnitInfos[i].TabID;
                m_tabUnitInfos[i].TabBtn.OnTabChangedEvent.AddListener(OnTabSwitch);
            }
        }

        protected virtual void OnTabSwitch(int tabID)
        {
            for (int i = 0; i < m_tabUnitInfos.Count; i++)
            {
                if (tabID != m_tabUnitInfos[i].TabID)
                {
                    m_tabUnitInfos[i].TabBtn.SetShowState(false);
                    m_tabUnitInfos[i].TabViewGO.gameObject.SetActive(false);
                }
            }

            // Indexes the list by tabID - 1, so IDs must run 1, 2, 3 in list order. TabID 2
            // selects entry 1; any other numbering picks the wrong entry or goes out of range.
            m_tabUnitInfos[tabID - 1].TabBtn.SetShowState(true);
            m_tabUnitInfos[tabID - 1].TabViewGO.gameObject.SetActive(true);
        }

        protected virtual void ShowFirstTab()
        {
            if (0 >= m_tabUnitInfos.Count)
            {
                // An empty list leaves every tab as it was.
                return;
            }
            OnTabSwitch(m_tabUnitInfos[0].TabID);
        }
    }
}
