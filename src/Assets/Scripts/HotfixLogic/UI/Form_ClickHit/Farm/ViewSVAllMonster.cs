/*
 * Builds the scrollable list of buyable farm monsters and keeps a selector highlight over the
 * chosen item. SetData rebuilds the items from the farm module's config, then clicks the first
 * item in code and places the selector on it. The selector is a copy made on first use and
 * parented to the viewport rather than to an item. Update copies the target item's position onto
 * it each frame, so it follows the item as the content scrolls. Item clicks arrive as
 * MSG_ItemClick messages, observed only while this view is enabled.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;
using SysaRix.EG_Unity.Utils;
using EG_Unity.MessageSys;
using ElmeTia.Module;
using UnityEngine;

namespace ElmeTia.UI.Farm
{
    public class ViewSVAllMonster : UIViewUnit
    {
        [SerializeField]
        Transform m_rootT;
        [SerializeField]
        Transform m_viewport;
        [SerializeField]
        GameObject m_viPrefab;
        [SerializeField]
        GameObject m_selectorGO;
        [SerializeField]
        GameObject m_selectorGOCopy;
        Transform m_selectorGOTargetT;

        void Awake()
        {
            // The template stays inactive so only the instances made in SetData show; each
            // instance is activated after its data is set.
            m_viPrefab.gameObject.SetActive(false);
        }

        void OnEnable()
        {
            this.AddTypeObserver(ViewItemFarmMonster.MSG_ItemClick, OnItemClick);
        }

        void OnDisable()
        {
            this.RemoveTypeObserver(ViewItemFarmMonster.MSG_ItemClick, OnItemClick);
            // Clearing the target stops Update from following an item while the list is hidden;
            // the selector copy itself is kept.
            m_selectorGOTargetT = null;
        }

        void Update()
        {
            if(null != m_selectorGOTargetT && null != m_selectorGOCopy)
            {
                m_selectorGOCopy.transform.position = m_selectorGOTargetT.position;
            }
        }

        public void SetData()
        {
            GameObjectUtils.DelAllChilds(m_rootT);
            var monsterList = Singleton<ModuleManager>.Instance.GetModule<FarmModule>().FarmConfig.mList;
            ViewItemFarmMonster firstItem = null;
            for(int i=0; i<monsterList.Count; i++)
            {
                // A price of -1 leaves a monster out of the list: with prices {100, -1, 50}, only
                // the first and third get items, and the first becomes the selection.
                if(-1 == monsterList[i].price)
                {
                    continue;
                }
                GameObject viGO = GameObject.Instantiate(m_viPrefab);
                viGO.transform.SetParent(m_rootT, false);
                viGO.GetComponent<ViewItemFarmMonster>().SetData(monsterList[i]);
                viGO.SetActive(true);
                if(null == firstItem)
                {
                    firstItem = viGO.GetComponent<ViewItemFarmMonster>();
                }
            }
            if(null != firstItem)
            {
                // Calling OnBtnClick posts MSG_ItemClick, so every observer of that message learns
                // the default selection the same way it learns a real click.
                firstItem.OnBtnClick();
                MoveShowSelector(firstItem.transform);
            }
        }

        void MoveShowSelector(Transform itemT)
        {
            if(null == itemT)
            {
                return;
            }
            if(null == m_selectorGOCopy)
            {
                m_selectorGOCopy = GameObject.Instantiate(m_selectorGO);
                m_selectorGOCopy.name = m_selectorGO.name + " Copy";
            }
            m_selectorGOTargetT = itemT;
            m_selectorGOCopy.transform.SetParent(m_viewport, false);
            m_selectorGOCopy.transform.position = m_selectorGOTargetT.position;
            m_selectorGOCopy.gameObject.SetActive(true);
        }

        void OnItemClick(params object[] args)
        {
            // The casts use 'as', so a payload of the wrong type gives null; a null transform
            // makes MoveShowSelector return without moving.
            loginServer.farm.s2c.Monster monster = args[0] as loginServer.farm.s2c.Monster;
            Transform itemT = args[1] as Transform;
            SelectMonsterItem(monster, itemT);
        }

        void SelectMonsterItem(loginServer.farm.s2c.Monster monster, Transform itemT)
        {
            MoveShowSelector(itemT);
        }
    }
}
