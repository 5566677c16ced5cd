/*
 * A floating notice that lives in the view pool. StartShow sizes the background from the message
 * length, sets the text and starts a coroutine. The coroutine waits LiveTime and then hands the
 * view back to ViewFactory. The GameObject name serves as the recycle type.
 */
namespace ElmeTia.UI
{
    using System.Collections;
    using System.Collections.Generic;
    using SysaRix.EG_Unity.UI;
    using UnityEngine;
    using UnityEngine.UI;
    using SysaRix.EG_Unity.RecyclablePool;

    public class ViewNotifyMessage : UIViewUnit, IRecyclerViewObject
    {
        #region 变量

        /// <summary> 飘字显示的时间</summary>
        private float LiveTime = 1.5f;

        /// <summary> 当前显示部分的RT</summary>
        public RectTransform ShowPartRT;

        /// <summary> 飘字内容</summary>
        public Text UIMessage;

        #endregion

        #region 接口相关


        /// <summary>
        /// 回收的编号
        /// </summary>
        public void SetRecycleType(string recycleType)
        {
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
            UIMessage.text = "";
            // Reset when the pool creates the view, so a reused view does not show an old message.
            LiveTime = 1.0f;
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
        /// 开始显示飘字，到时间后回收
        /// </summary>
        public void StartShow(string messageStr)
        {
            LiveTime = 1.0f;
            // The width is 20 units per character plus two characters of padding. For example, a
            // 5-character message gives 140 by 50.
            ShowPartRT.sizeDelta = new Vector2(20 * (messageStr.Length + 2), 50f);
            UIMessage.text = messageStr;
            StartCoroutine(ShowSelf());
        }

        IEnumerator ShowSelf()
        {
            yield return new WaitForSeconds(LiveTime);
            // Once released, the view goes back to the pool for the next StartShow.
            ViewFactory.ReleaseView(this);
        }
    }
}
