/*
 * Spawns broadcast views under SpawnT and keeps every one still alive in a list. ShowBroadcast
 * first tells the current view to run away, then instantiates and shows a new one, which becomes
 * the current view. Views remove themselves through DestroyBM when their timers finish, and
 * closing the widget releases whatever is left.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using SysaRix.EG_Core.Utils;
using SysaRix.EG_Unity.RecyclablePool;
using SysaRix.EG_Unity.UI;
using ElmeTia.Utils;
using ElmeTia.ConfigData;
using TMPro;

namespace ElmeTia.UI
{
    /// <summary>
    /// 仅管理当前已经在飞的 广播UGUI 可能为空对象 可能是 剩余0条还是10条  也可能有 1条并在飞
    /// </summary>
    public class UIWidgetBroadcastCenter : UIWidget
    {
        /// <summary>
        /// 广播生成的父节点
        /// </summary>
        public Transform SpawnT;

        #region DATA
        /// <summary>
        /// Holds every spawned view until that view calls DestroyBM or the widget closes; the
        /// current view is in this list too.
        /// </summary>
        protected List<UIViewBroadcast> m_broadcastTs = new List<UIViewBroadcast>();
        protected UIViewBroadcast m_curBM;//当前正在出现的广播
        #endregion

        //UI已经打开
        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);
            // Assigned after base.OnOpen runs, so this layer replaces any value the base set.
            m_uiLayer = 1900;//设置广播中心的UI层级
        }

        //UI已经关闭
        protected override void OnClose(object arg = null)
        {
            base.OnClose(arg);
            DestoryAllBM();

        }

        #region METHOD 功能方法
        //此为业务功能方法=================================================================

        //销毁全部的广播
        protected virtual void DestoryAllBM()
        {
            UIViewBroadcast bm;
            // Taking the last entry and removing it on each pass empties the list, so the Clear
            // after the loop has nothing left to remove.
            while (m_broadcastTs.Count > 0)
            {
                //销毁
                bm = m_broadcastTs[m_broadcastTs.Count - 1];
                m_broadcastTs.Remove(bm);
                ViewFactory.ReleaseView(bm);
            }
            m_broadcastTs.Clear();
        }

        //产生新的广播
        protected virtual void GenNewBroadcast(string content)
        {
            var curGO = ViewFactory.InstanceView("UI/BasicGame/UIViewBroadcast", "UI/BasicGame/UIViewBroadcast");
            // SetParent with false keeps local values, so position and scale are then reset to
            // make a reused pooled object start at the spawn point at full size.
            curGO.transform.SetParent(SpawnT, false);
            curGO.transform.localPosition = Vector3.zero;
            curGO.transform.localScale = Vector3.one;
            curGO.SetActive(true);
            m_curBM = curGO.GetComponent<UIViewBroadcast>();
            m_broadcastTs.Add(m_curBM);

            //调用一次show 播放show动画
            m_curBM.Show(this, content);
        }

        //其他广播都要跑远
        protected virtual void RunAwayOther()
        {
            if (null != m_curBM)
            {
                m_curBM.ToRunAway();
            }
        }

        /// <summary>
        /// 广播展示
        /// 此时顺带执行 其他广播跑远
        /// </summary>
        public virtual void ShowBroadcast(string content)
        {
            // The order matters: the old current view must be told to run away before
            // GenNewBroadcast overwrites m_curBM with the new one.
            RunAwayOther();
            GenNewBroadcast(content);
        }

        //销毁
        public virtual void DestroyBM(UIViewBroadcast bm)
        {
            // Called by the view itself from its Dead state; removing a view that is not in the
            // list leaves the list unchanged.
            m_broadcastTs.Remove(bm);
            ViewFactory.ReleaseView(bm);
        }
        #endregion
    }

}
