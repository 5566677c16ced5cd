/*
 * A pooled row of tower level cells. The recycler interface uses the GameObject name as the
 * recycle type. ShowContent gives consecutive scene IDs, starting at startShowSceneID, to the
 * serialized cells in order, and picks each cell's state and visibility by comparing its ID with
 * the next, last shown and maximum IDs. When a cell holds the next level or the current selection,
 * it posts a message with that cell's transform, so listeners can locate those cells on screen.
 */
namespace ElmeTia.UI
{
    using SysaRix.EG_Unity.UI;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;
    using SysaRix.EG_Unity.RecyclablePool;
    using SysaRix;

    /// <summary>
    /// 爬塔关卡小格子集合
    /// </summary>
    public class ViewItemMultTowerLevels : UIViewUnit, IRecyclerViewObject
    {
        #region 变量

        /// <summary>
        /// The payload of both messages is the scene ID and the cell's transform.
        /// </summary>
        public const string MSG_NextSceneIDPos = "ViewItemMultTowerLevels.MSG_NextSceneIDPos";
        public const string MSG_CurSelectSceneIDPos = "ViewItemMultTowerLevels.MSG_CurSelectSceneIDPos";

        /// <summary>
        /// ShowContent loops over the serialized list, so the number of cells shown comes from the
        /// list length and not from this constant.
        /// </summary>
        public const int LevelCount = 7;

        [SerializeField]
        private List<ViewItemTowerLevel> m_viTowerLevels;

        #endregion

        #region 接口相关


        /// <summary>
        /// 回收的编号
        /// </summary>
        public void SetRecycleType(string recycleType)
        {
            // The GameObject name holds the pool key, so renaming the object changes the type the
            // pool sees.
            this.name = recycleType;
        }

        /// <summary>
        /// 获得回收的编号
        /// </summary>
        public string GetRecycleType()
        {
            return this.name;
        }

        /// <summary>
        /// 获得显示对象
        /// </summary>
        public GameObject GetGameObject()
        {
            return this.gameObject;
        }

        /// <summary>
        /// 实例化
        /// </summary>
        public void CreateInPool()
        {
        }

        /// <summary>
        /// 释放
        /// </summary>
        public void ReleaseInPool()
        {

        }

        /// <summary>
        /// 销毁自己
        /// </summary>
        public void Dispose()
        {
            Destroy(this.gameObject);
        }

        #endregion


        /// <summary>
        /// 显示内容
        /// </summary>
        /// <param name="nextSceneID">下一关的编号</param>
        /// <param name="startShowSceneID">当前第一个显示的编号</param>
        /// <param name="lastShowSceneID">已经通关的最后一个格子，大于这个格子的序列，均为隐藏</param>
        /// <param name="maxSceneID">所有关卡的最大值，大于这个值的均为隐藏</param>
        /// <param name="curSelectSceneID">当前选择的关卡</param>
        public void ShowContent(int nextSceneID, int startShowSceneID, int lastShowSceneID, int maxSceneID, int curSelectSceneID)
        {
            // Example with a list of 7 and start 8, next 10, last 12, max 13: IDs 8 and 9 are
            // gray, 10 is Play and posts the next-level message, 11 and 12 are normal and visible,
            // 13 is hidden because it is above last, and 14 is hidden because it is above max.
            int tempSceneID = startShowSceneID;
            
            // 七关的渲染赋值
            for (int i = 0; i < m_viTowerLevels.Count; i++)
            {
                // 不显示的处理
                if (1 > tempSceneID || tempSceneID > maxSceneID)
                {
                    m_viTowerLevels[i].SetData(tempSceneID, ViewItemTowerLevel.ShowState.Normal);
                    m_viTowerLevels[i].SetVisible(false);
                }
                // 已经完成的关卡
                else if (tempSceneID < nextSceneID)
                {
                    m_viTowerLevels[i].SetData(tempSceneID, ViewItemTowerLevel.ShowState.Gray);
                    m_viTowerLevels[i].SetVisible(true);
                }
                // 下一关的格子
                else if (tempSceneID == nextSceneID)
                {
                    m_viTowerLevels[i].SetData(tempSceneID, ViewItemTowerLevel.ShowState.Play);
                    m_viTowerLevels[i].SetVisible(true);
                    // 抛出消息，下一关的显示格子位置
                    MessageCenterExtensions.PostTypeMessage(MSG_NextSceneIDPos, tempSceneID, m_viTowerLevels[i].transform);
                }
                // 超出进度的关卡
                else if ( tempSceneID <= lastShowSceneID)
                {
                    m_viTowerLevels[i].SetData(tempSceneID, ViewItemTowerLevel.ShowState.Normal);
                    m_viTowerLevels[i].SetVisible(true);
                }
                else
                {
                    m_viTowerLevels[i].SetData(tempSceneID, ViewItemTowerLevel.ShowState.Normal);
                    m_viTowerLevels[i].SetVisible(false);
                }

                // 当前选择的关卡已经在界面上 的定位
                if( tempSceneID == curSelectSceneID )
                {
                    // 抛出消息，当前选择关卡的显示页位置
                    MessageCenterExtensions.PostTypeMessage(MSG_CurSelectSceneIDPos, tempSceneID, m_viTowerLevels[i].transform);
                }

                // 跳到下一个
                tempSceneID = tempSceneID + 1;
            }
        }
    }

}
