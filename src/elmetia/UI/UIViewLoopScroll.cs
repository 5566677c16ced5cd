/*
 * A vertical scroll list that keeps at most RealItemCount item objects alive for a longer list of
 * int data. SetData clears the old items, sizes the content to hold every row and starts a
 * coroutine that creates the first items one per delay step. As the ScrollRect moves, OnRecordDrag
 * works out the first visible row, destroys items outside the window and creates the missing ones.
 * Each placed item goes through SetRecordItem, which records its index and raises
 * Event_SetItemData so a listener fills in its contents. The isDragIng flag stops scroll handling
 * while items are being created or swapped.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using SysaRix;

namespace ElmeTia.UI
{
	public class UIViewLoopScroll : MonoBehaviour
	{
		public Transform ContentGrid;
		public ScrollRect ScorllRect;
		public GameObject ItemPrefab;

		public EGMessageEvent<int, GameObject> Event_SetItemData = new EGMessageEvent<int, GameObject>();

		/// <summary>
		/// Content width, the x offset of each item from the left edge and the row height that
		/// every layout value is derived from.
		/// </summary>
		public float ContentGridW = 800f;
		public float ItemPosX = 405f;
		public float ItemShowHeight = 90f;
		/// <summary>
		/// Upper bound on live item objects; the list only swaps items when the data has more rows
		/// than this.
		/// </summary>
		public int RealItemCount = 7;
		//延迟时间->不延迟会卡
		public float GenItemDelayTime = 0.05f;

		private Vector2 m_ItemPivot = new Vector2(0.5f, 1f);

		public List<int> datas = new List<int>();
		/// <summary>
		/// Maps each live item object to the data index it shows; it is the only record of which
		/// rows are on screen.
		/// </summary>
		private Dictionary<GameObject, int> datasAndIndex = new Dictionary<GameObject, int>();
		private bool isDragIng;
		[SerializeField]
	    private int m_curFirstIndex = 0;

		
		public void Start()
		{
			ScorllRect.onValueChanged.AddListener((Vector2 value) =>
			{
				OnRecordDrag(value.y);
			});
		}
		
		public void SetData(List<int> infos)
		{
			ClearRecord();
			StartCoroutine(SetRecordCoro(infos));
		}

		/// <summary>
		/// Builds the data 0..dataCount-1, so 3 gives [0, 1, 2] and each item index equals its data
		/// value.
		/// </summary>
		public void SetData(int dataCount)
		{
			List<int> temp = new List<int>();
			for (int i = 0;i<dataCount;i++)
			{
				temp.Add(i);
			}
			SetData(temp);
		}

		private bool isLoadingRecord;
		public IEnumerator SetRecordCoro(List<int> infos)
		{
			while (isLoadingRecord) yield return new WaitForFixedUpdate();
			isLoadingRecord = true;

			datas.Clear();
			datas.AddRange(infos);
			// Content height covers all rows, not just the live ones; for example 20 rows at 90
			// gives 1800, which lets the scroll bar span the whole list.
			float  contentH = ItemShowHeight * datas.Count;
			ContentGrid.GetComponent<RectTransform>().sizeDelta = new Vector3(ContentGridW, contentH);
			ContentGrid.GetComponent<RectTransform>().localPosition = Vector3.zero;
			// Blocks OnRecordDrag while items are still being created, since the position reset
			// above fires onValueChanged.
			isDragIng = true;
			// Creates min(data count, RealItemCount) items, so an empty list creates none.
			for (int i = 0;i<(datas.Count > RealItemCount ? RealItemCount : datas.Count);i++)
			{
				
				GameObject go = GameObject.Instantiate(ItemPrefab);
				go.transform.SetParent(ContentGrid, false);
				go.transform.localScale = Vector3.one;
				go.SetActive(true);
				SetRecordItem(i, go);
				yield return new WaitForSeconds(GenItemDelayTime);
			}
            
			isDragIng = false;

			isLoadingRecord = false;
		}

		//drag callback event
		//y -> scroll axis value
		private void OnRecordDrag(float y)
		{
			if (datas.Count <= RealItemCount) return;
		    if (isDragIng) return;
			isDragIng = true;
            
            //scroll height -> used get first real item index
		    m_curFirstIndex = GetFirstIndex(ContentGrid.GetComponent<RectTransform>().anchoredPosition3D.y);
            
            //cache the no using item
            List<GameObject> needRemoveGos = new List<GameObject>();
            // Items to drop are collected first because removing keys from the dictionary while
            // enumerating it would throw.
            foreach (var gameObject in datasAndIndex.Keys)
            {
                // Keeps only indices in the window [first, first + RealItemCount); for example,
                // first 4 and count 7 keep 4 to 10.
                if(datasAndIndex[gameObject] < m_curFirstIndex || datasAndIndex[gameObject] >= m_curFirstIndex + RealItemCount)
                {
                    needRemoveGos.Add(gameObject);
                }
            }

            //remove the no using item
            while(needRemoveGos.Count > 0)
            {
                var go = needRemoveGos[needRemoveGos.Count-1];
                needRemoveGos.RemoveAt(needRemoveGos.Count-1);
                datasAndIndex.Remove(go);
                HandleDisposeItemGO(go);
            }
		    
            //add the real item use
            for (int i = m_curFirstIndex; i < m_curFirstIndex+RealItemCount; i++)
            {
                // ContainsValue scans every live item, so rows already shown are skipped and rows
                // past the data end are never created.
                if(datasAndIndex.ContainsValue(i) == false && i < datas.Count)
                {
                    var go = GetItemGO();
                    go.transform.SetParent(ContentGrid);
                    go.transform.localScale = Vector3.one;
                    go.SetActive(true);
                    SetRecordItem(i, go);
                }
            }
            isDragIng = false;
		}

	    //calculate the first real item index by scrollrect position
		private int GetFirstIndex(float y)
		{
			int index = 0;
			// Cast truncates toward zero, so the check below only lowers the result for negative
			// y; y 200 at height 90 gives 2, y -50 gives -1, which is then clamped to 0.
			int tempIndex = (int)(y / ItemShowHeight);
			if (tempIndex * ItemShowHeight > y)
			{
				index = tempIndex - 1;
			}
			else
			{
				index = tempIndex;
			}

			if (index < 0) return 0;
			return index;
		}
		//Dispose which item unusing.
		private void HandleDisposeItemGO(GameObject go)
		{
			if(null != go)
				GameObject.Destroy(go);
		}
		//Get which item use
		private GameObject GetItemGO()
		{
			return GameObject.Instantiate(ItemPrefab);
		}

		public void ClearRecord()
		{
		    // Replaces the list rather than clearing it, so a list passed to SetRecordCoro earlier
		    // is not emptied.
		    datas = new List<int>();
		    foreach (var pair in datasAndIndex)
		    {
		        pair.Key.SetActive(false);
		        HandleDisposeItemGO(pair.Key);
		    }
		    datasAndIndex.Clear();
		}

		//Get the item position y by index
		private float GetItemPosY(int index)
		{
			if (index < 0) return 0f;
			
			// Rows go downward from the top anchor: index 3 at height 90 sits at -270.
			return -index * ItemShowHeight;
		}
		
		//item data & position set
		private void SetRecordItem(int index, GameObject go)
		{
			// Out-of-range indices are ignored and never enter the index map.
			if (index >= datas.Count) return;

			datasAndIndex[go] = index;
            
            // Anchoring at the top-left with a top-centre pivot makes ItemPosX and GetItemPosY
            // measure from the content's top-left corner.
            go.GetComponent<RectTransform>().anchorMin = Vector2.up;
            go.GetComponent<RectTransform>().anchorMax = Vector2.up;
            go.GetComponent<RectTransform>().pivot = m_ItemPivot;
            
            go.transform.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(ItemPosX, GetItemPosY(index), 0);
			// Raised last, after position and index map are set, so listeners see the item in its
			// final place.
			Event_SetItemData.Invoke(index, go);
		}
    
	}
}
