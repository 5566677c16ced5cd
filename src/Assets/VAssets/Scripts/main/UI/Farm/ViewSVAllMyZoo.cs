/*
 * Lists each monster on the player's own farm. It clones a hidden template under a root transform
 * and fills each clone from MyFarmInfo.list.
 */
using SysaRix;
using ElmeTia.Module;
using System.Collections.Generic;
using UnityEngine;

namespace ElmeTia.UI.Farm
{
    public class ViewSVAllMyZoo : SysaRix.EG_Unity.UI.UIViewUnit
    {
        [SerializeField]
        private Transform m_rootT;
        [SerializeField]
        private GameObject m_viPrefab;

        #region Life
        private void Awake()
        {
            // The template stays inactive so that only the clones appear; each clone is activated
            // after it is filled.
            m_viPrefab.gameObject.SetActive(false);
        }
        #endregion

        public void SetData()
        {
            // Clears earlier entries so that repeated calls rebuild the list instead of appending.
            // An empty list leaves the root empty.
            SysaRix.EG_Unity.Utils.GameObjectUtils.DelAllChilds(m_rootT);
            List<loginServer.farm.s2c.UserMonster> list = Singleton<ModuleManager>.Instance.GetModule<FarmModule>().MyFarmInfo.list;
            for (int i = 0; i < list.Count; ++i)
            {
                GameObject go = UnityEngine.Object.Instantiate(m_viPrefab);
                go.transform.SetParent(m_rootT, false);
                go.GetComponent<ViewItemMyZooUnit>().SetData(list[i]);
                go.SetActive(true);
            }
        }
    }
}
