/*
 * Keeps at most two broadcasts on screen, a current one and a previous one, instead of a list.
 * Each new broadcast releases the older previous view, then moves the current view up and shrinks
 * it to become the previous one, and finally spawns a fresh current view. Views are never added to
 * the inherited list, so when a view calls the base DestroyBM, removing it from the list has no
 * effect and it is only released to the pool.
 */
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
    public class UIWidgetBroadcastCenterTypeA : UIWidgetBroadcastCenter
    {
        #region DATA


        /// <summary>
        /// 上一次播放的广播
        /// </summary>
        private UIViewBroadcast m_lastBM;

        //上一次广播的Scale比例
        private Vector3 m_bmLastScale = new Vector3(0.75f, 0.75f, 1.0f);
        #endregion

        #region METHOD 功能方法
        //此为业务功能方法=================================================================

        //销毁全部的广播
        protected override void DestoryAllBM()
        {
            // Both views are released and both references cleared, so a later ShowBroadcast starts
            // with no previous or current view.
            if (m_lastBM != null) {
                ViewFactory.ReleaseView(m_lastBM);
            }
            if (m_curBM != null) {
                ViewFactory.ReleaseView(m_curBM);
            }
            m_lastBM = null;
            m_curBM = null;
        }

        //产生新的广播
        protected override void GenNewBroadcast(string content)
        {
            var curGO = ViewFactory.InstanceView("UI/BasicGame/UIViewBroadcast", "UI/BasicGame/UIViewBroadcast");
            curGO.transform.SetParent(SpawnT, false);
            curGO.transform.localPosition = Vector3.zero;
            curGO.transform.localScale = Vector3.one;
            curGO.SetActive(true);
            // Unlike the base class, the new view is not added to m_broadcastTs; it is tracked
            // only through m_curBM.
            m_curBM = curGO.GetComponent<UIViewBroadcast>();
            //调用一次show 播放show动画
            m_curBM.Show(this, content);
        }

        //其他广播都要跑远
        protected override void RunAwayOther()
        {
            //处理lastBM
            if (m_lastBM != null)
            {
                // The older previous view is released first, because it is no longer referenced
                // here once m_lastBM is overwritten.
                ViewFactory.ReleaseView(m_lastBM);
            }
            if (null != m_curBM)
            {
                m_lastBM = m_curBM;
                //移动位置和比例
                m_lastBM.transform.localScale = m_bmLastScale;
                // The previous view sits 30 units above the spawn point, where the new current
                // view appears at zero.
                m_lastBM.transform.localPosition = new Vector3(0, 30, 0);
            }
            // Cleared so that GenNewBroadcast always fills m_curBM with a fresh view.
            m_curBM = null;
        }

        /// <summary>
        /// 广播展示
        /// 此时顺带执行 其他广播跑远
        /// </summary>
        public override void ShowBroadcast(string content)
        {
            RunAwayOther();
            GenNewBroadcast(content);
        }

        #endregion
    }

}
