/*
 * Lays the tower levels along a horizontal scroll view in pages of seven, one prefab instance per
 * page, placed at its page index times ItemW. ShowContent reads the player's current scene from
 * the climb tower module, picks the first page and starts the InitViewItems coroutine. The
 * coroutine sizes the content, builds up to m_actualItems pages one per fixed update, then snaps
 * to the current scene. On scroll, OnDragX keeps only the pages in the window under the content
 * offset, destroying the rest and creating missing ones; isDragIng and isLoading keep these builds
 * from overlapping.
 */
using SysaRix;
using SysaRix.EG_Debuger;
using SysaRix.EG_Unity.UI;
using ElmeTia.Module;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI
{
    public class ViewTowerLevelMap : UIViewUnit
    {
        /// <summary>
        /// Maps each live page object to its page index; OnDragX uses the values to tell which page
        /// slots already exist.
        /// </summary>
        Dictionary<GameObject, int> datasAndIndex = new Dictionary<GameObject, int>();
        private int m_nextSceneID = 1;
        private int m_startShowSceneID = 1;
        private int m_lastShowSceneID = 1;

        /// <summary>
        /// Number of pages kept alive at once; m_logicItems becomes the total page count in
        /// InitViewItems.
        /// </summary>
        private int m_actualItems = 3;
        private int m_logicItems = 3;


        /// <summary>
        /// 选中的关卡SceneID
        /// </summary>
        public int CurSelectSceneID { get; set; }



        [SerializeField] private Transform m_contentGrid;
        [SerializeField] private ScrollRect m_scrollRect;
        [SerializeField] private GameObject m_itemPrefab;

        /// <summary>
        /// 7个item 的宽度
        /// </summary>
        public float ItemW;
        private bool isDragIng;
        private bool isLoading;
        private ClimbTowerGameModule m_ctgModule;
        private float m_contentMaxL;

        public void ShowContent()
        {
            m_ctgModule = Singleton<ModuleManager>.Instance.GetModule<ClimbTowerGameModule>();

            m_nextSceneID = m_ctgModule.TowerRanking.mySceneNum;
            // The window starts at the page holding the scene before the current one; for scene 1
            // this is scene 0, which is page -1.
            m_startShowSceneID = m_nextSceneID - 1;
            m_lastShowSceneID = m_nextSceneID + 5;

            DebugHelper.Log("TowerLevels count {0}", m_ctgModule.TowerConfig.list.Count);
            DebugHelper.Log("TowerLevels mySceneNum {0}", m_ctgModule.TowerRanking.mySceneNum);

            InitLevels();

            // Clearing first leaves exactly one handler however often ShowContent runs.
            m_scrollRect.onValueChanged.RemoveAllListeners();
            m_scrollRect.onValueChanged.AddListener((value) =>
            {
                OnDragX(value.y);
            });
        }

        public void InitLevels()
        {
            StartCoroutine(InitViewItems());
        }
        public IEnumerator InitViewItems()
        {
            ClearAllItems();
            while (isLoading)
            {
                yield return new WaitForFixedUpdate();
            }
            isLoading = true;

            // Ceiling division by seven: 20 levels give 2 full pages plus 1 for the remainder, so
            // 3.
            m_logicItems = m_ctgModule.TowerConfig.list.Count / 7;
            if (m_logicItems * 7 < m_ctgModule.TowerConfig.list.Count)
            {
                m_logicItems += 1;
            }

            // Content width reaches five scenes past the current one, at least seven. With ItemW
            // 1400 and current scene 10, that is 15 × 200 − 1400 = 1600.
            int maxCanSeeSceneID = m_nextSceneID + 5 > 7 ? m_nextSceneID + 5 : 7;
            m_contentMaxL = maxCanSeeSceneID * (ItemW / 7) - ItemW;
            DebugHelper.Log("[ViewTowerLevelMap]::InitViewItems, m_contentMaxL {0}, maxCanSeeSceneID {1}", m_contentMaxL, maxCanSeeSceneID);
            m_contentGrid.GetComponent<RectTransform>().sizeDelta = new Vector3(m_contentMaxL, 1080);
            m_contentGrid.GetComponent<RectTransform>().localPosition = Vector3.zero;

            // Blocks OnDragX while pages are added, so scroll events raised by the resize and the
            // new children are ignored.
            isDragIng = true;
            int startIndex = GetItemIndexBySceneID(m_startShowSceneID);
            for (int i = startIndex; i < startIndex + m_actualItems; i++)
            {
                GameObject obj = Instantiate(m_itemPrefab);
                obj.transform.SetParent(m_contentGrid, false);
                SetItem(i, obj);

                yield return new WaitForFixedUpdate();
            }
            isDragIng = false;
            isLoading = false;

            // Scrolls the current scene's slot to the viewport. Scene 10 with ItemW 1400 gives
            // targetX 2000, so the anchored x is −(viewport x + 2000).
            m_contentGrid.GetComponent<RectTransform>().anchoredPosition = GetSnapToPositionToBringChildIntoView(m_nextSceneID * ItemW / 7);
            DebugHelper.Log("[ViewTowerLevelMap]::InitViewItems, anchoredPosition {0}", m_contentGrid.GetComponent<RectTransform>().anchoredPosition);
        }
        private void SetItem(int index, GameObject go)
        {
            // Pages past the last configured level are skipped and not registered, and the
            // instantiated object is destroyed.
            if (index >= m_logicItems)
            {
                Destroy(go);
                return;
            }
            datasAndIndex[go] = index;

            go.GetComponent<RectTransform>().pivot = new Vector2(0, 1);
            // A top-left pivot plus an x of index times ItemW lays pages side by side, page n at n
            // page widths.
            go.transform.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(GetPos_X(index), 0, 0);
            DebugHelper.Log("[ViewTowerLevelMap]::SetItem, index {0}", index);
            // Converts the page index to its first scene: page 2 covers 15 to 21, while page -1
            // gives -6, which is clamped to 1.
            int sceneID = index * 7 + 1;
            sceneID = sceneID > 0 ? sceneID : 1;
            go.GetComponent<ViewItemMultTowerLevels>().ShowContent(m_nextSceneID, sceneID, sceneID + 7 - 1, m_ctgModule.TowerConfig.list.Count, CurSelectSceneID);

            // Page -1 from the first-level case stays registered but hidden.
            if (index < 0)
            {
                go.gameObject.SetActive(false);
            }
            else
            {
                go.gameObject.SetActive(true);
            }
        }
        /// <summary>
        /// 当滚动面板滚动时，设置向左或向右的item
        /// </summary>
        private void OnDragX(float x)
        {
            //一页数据被全部取出来了，不需要滚动面板
            if (m_logicItems <= m_actualItems)
            {
                return;
            }
            if (isDragIng)
            {
                return;
            }
            isDragIng = true;
            // The window is [contextPos, contextPos + m_actualItems); anything outside it is
            // dropped below.
            int contextPos = GetIndexByX(m_contentGrid.GetComponent<RectTransform>().anchoredPosition3D.x);
            List<GameObject> needRemoveGameObs = new List<GameObject>();

            foreach (var item in datasAndIndex.Keys)
            {
                if (datasAndIndex[item] < contextPos || datasAndIndex[item] >= contextPos + m_actualItems)
                {
                    needRemoveGameObs.Add(item);
                }
            }

            // Removal waits until enumeration ends because changing a Dictionary inside its own
            // foreach throws.
            foreach (var item in needRemoveGameObs)
            {
                datasAndIndex.Remove(item);
                Destroy(item);
            }

            for (int i = contextPos; i < contextPos + m_actualItems; i++)
            {
                //这个位置的item已经存在于界面之中了
                if (datasAndIndex.ContainsValue(i))
                {
                    continue;
                }

                if(i < m_logicItems)
                {
                    //实例化一个prefab
                    GameObject go = Instantiate(m_itemPrefab);
                    go.transform.SetParent(m_contentGrid, false);
                    SetItem(i, go);
                }
            }
            isDragIng = false;
        }

        private float GetPos_X(int index)
        {
            if (index < 0)
            {
                return 0;
            }
            return index * ItemW;
        }
        private int GetIndexByX(float x)
        {
            x = -x;
            // Floors the negated offset. With ItemW 1400, x −2100 gives page 1, while x 300
            // truncates to 0, which is above −300, so it gives page -1.
            int index = (int)(x / ItemW);
            if ((index * ItemW) > x)
            {
                return index - 1;
            }
            return index;
        }

        private int GetItemIndexBySceneID(int sceneID)
        {
            // Computes ceiling(sceneID / 7) − 1: scene 7 is page 0, scene 8 is page 1 and scene 0
            // is page -1.
            int index = sceneID / 7;
            if (index * 7 < sceneID)
            {
                index += 1;
            }
            return index - 1;
        }

        private Vector2 GetSnapToPositionToBringChildIntoView(float targetX)
        {
            // Forcing a canvas update makes the viewport position current before it is read.
            Canvas.ForceUpdateCanvases();
            Vector2 viewportLocalPosition = m_scrollRect.viewport.localPosition;
            Vector2 result = new Vector2(
                0 - (viewportLocalPosition.x + targetX),
                0
            );
            return result;
        }


        public void ClearAllItems()
        {
            foreach (var item in datasAndIndex.Keys)
            {
                item.SetActive(false);
            }
            datasAndIndex.Clear();
        }
    }
}
