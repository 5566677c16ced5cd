/*
 * Static helpers that open shared UI elements through the UIManager singleton by resource path:
 * message boxes with click callbacks, an auto-closing box, a floating notification, a waiting
 * overlay keyed by a command string, and item or VIP reward widgets. The message-box helpers cast
 * the opened window and return null when the cast fails. Otherwise they replace its click
 * listeners with the caller's callback. The waiting overlay should be closed with the same command
 * string it was opened with, while ForceCloseAllDoingWaitMessage closes it whatever string was
 * used.
 */
using System;
using UnityEngine;
using SysaRix;
using SysaRix.EG_Unity;
using SysaRix.EG_Unity.RecyclablePool;
using SysaRix.EG_Unity.UI;
using ElmeTia.UI;
using static ElmeTia.UI.UIwidgetGetItems;

namespace ElmeTia.GlobalUI
{
    public class UIAPI
    {
        public static void RefreshRedPoint()
        {
            // GetUI only looks the page up and does not open it, so when UIManager does not hold
            // the home page, nothing is refreshed.
            UIHomePage uiHomePage = Singleton<UIManager>.Instance.GetUI("UI/Home/UIHomePage") as UIHomePage;
            if (null != uiHomePage)
            {
                uiHomePage.RefreshRedPoint();
            }
        }
        
        /// <summary>
        /// 弹出错误框，不能关闭
        /// </summary>
        /// <param name="content"></param>
        /// <param name="onBtnsClick"> 回调参数，0不是确定，1表示确定 </param>
        /// <returns></returns>
        public static UIWndMsgBox ShowErrorWndMsgBox(string content, Action<int> onBtnsClick = null)
        {
            // The error box has its own resource path but is cast to the same UIWndMsgBox type, so
            // its callback gets 1 from the OK button and 0 from Cancel.
            var wnd = Singleton<UIManager>.Instance.OpenWindow("UI/Common/UIErrorMsgBox",content) as
                UIWndMsgBox;
            if (null == wnd)
            {
                return null;
            }

            // Clearing first leaves at most one listener, the given one. If OpenWindow hands back
            // a window that an earlier call already wired, that earlier callback would otherwise
            // fire as well.
            wnd.OnMsgBoxClickEvent.Clear();
            if (null != onBtnsClick)
            {
                wnd.OnMsgBoxClickEvent.AddListener(onBtnsClick);
            }
            
            return wnd;
        }

        /// <summary>
        /// 弹出对话框
        /// </summary>
        /// <param name="content"></param>
        /// <param name="onBtnsClick"> 回调参数，0不是确定，1表示确定 </param>
        /// <returns></returns>
        public static UIWndMsgBox ShowWndMsgBox(string content, Action<int> onBtnsClick = null)
        {
            var wnd = Singleton<UIManager>.Instance.OpenWindow("UI/Common/UIWndMsgBox",content) as UIWndMsgBox;
            if (null == wnd)
            {
                return null;
            }

            wnd.OnMsgBoxClickEvent.Clear();
            if (null != onBtnsClick)
            {
                wnd.OnMsgBoxClickEvent.AddListener(onBtnsClick);
            }

            return wnd;
        }

        /// <summary>
        /// 弹出只读的对话框
        /// </summary>
        /// <param name="content"></param>
        /// <param name="onBtnsClick"> 回调参数，0不是确定，1表示确定 </param>
        /// <returns></returns>
        public static UIWndMsgBox ShowWndMsgBoxOnlyOK(string content, Action<int> onBtnsClick = null)
        {
            // Same flow as ShowWndMsgBox; only the resource path differs.
            var wnd = Singleton<UIManager>.Instance.OpenWindow("UI/Common/UIWndMsgBoxOnlyOK",content) as UIWndMsgBox;
            if (null == wnd)
            {
                return null;
            }

            wnd.OnMsgBoxClickEvent.Clear();
            if (null != onBtnsClick)
            {
                wnd.OnMsgBoxClickEvent.AddListener(onBtnsClick);
            }

            return wnd;
        }

        /// <summary>
        /// 弹出无按钮，自动关闭的消息提示框
        /// </summary>
        /// <param name="content">消息显示的内容</param>
        /// <returns>弹出的提示窗口实例</returns>
        public static UIWndMsgBoxAutoClose ShowWndMsgBoxAuotClose(string content)
        {
            // No callback is attached here, and a failed cast gives null.
            var wnd = Singleton<UIManager>.Instance.OpenWindow("UI/Common/UIWndMsgBoxAutoClose", content) as UIWndMsgBoxAutoClose;
            if (null == wnd)
            {
                return null;
            }

            return wnd;
        }

        public static ViewNotifyMessage ShowNotifyMessage(string messageStr)
        {
            // Null or empty text creates no view and returns null.
            if (string.IsNullOrEmpty(messageStr))
            {
                return null;
            }

            GameObject msgObj = ViewFactory.InstanceView("UI/Common/ViewNotifyMessage", "UI/Common/ViewNotifyMessage");
            UIRoot.AddChildDycTopLayer(msgObj.transform);
            // Scale and position are set after the view is attached to the top layer, so they are
            // relative to that parent: unit scale, placed at the parent's origin.
            msgObj.transform.localScale = Vector3.one;
            msgObj.transform.localPosition = Vector3.zero;

            msgObj.GetComponent<ViewNotifyMessage>().StartShow(messageStr);

            return msgObj.GetComponent<ViewNotifyMessage>();
        }

        /// <summary>
        /// One command object is shared by every ShowDoingWaitMessage call, and its two fields are
        /// overwritten each time before it is passed to OpenWidget.
        /// </summary>
        static UIWidgetDoingWait.DoingWaitCommand m_DWC = new UIWidgetDoingWait.DoingWaitCommand();
        public static UIWidget ShowDoingWaitMessage(string messageStr,string commandStr)
        {
            m_DWC.ShowStr = messageStr;
            m_DWC.CommandStr = commandStr;
            return Singleton<UIManager>.Instance.OpenWidget("UI/Common/UIWidgetDoingWait", m_DWC, true, true);
        }

        public static void CloseDoingWaitMessage(string commandStr)
        {
            // Does nothing if the waiting widget is not found. Otherwise TryClose gets the command
            // string, which is meant to match the one given to ShowDoingWaitMessage; BasicGameHub
            // uses "BasicGame.Enter" for both.
            UIPanel uiPanel = Singleton<UIManager>.Instance.GetUI("UI/Common/UIWidgetDoingWait");
            if (null !=uiPanel) ((UIWidgetDoingWait) uiPanel).TryClose(commandStr);
        }

        //强制关闭显示等待开始的消息，绕过引用计数
        public static void ForceCloseAllDoingWaitMessage()
        {
            UIPanel uiPanel = Singleton<UIManager>.Instance.GetUI("UI/Common/UIWidgetDoingWait");
            if (null != uiPanel)
            {
                UIWidgetDoingWait doing =  (UIWidgetDoingWait)uiPanel;
                if (null != uiPanel)
                {
                    doing.ForceCloseAll();
                }
            }
        }

        /// <summary>
        /// ItemsInfo comes from UIwidgetGetItems through the static using at the top.
        /// </summary>
        public static UIWidget ShowGetItems(ItemsInfo itemsInfo)
        {
            return Singleton<UIManager>.Instance.OpenWidget("UI/Common/UIWidgetGetItems", itemsInfo);
        }
        
        public static UIWidget ShowVIPGetMultScorCoin(UIWidgetVIPGetMultScoreCoin.OpenParam openParam)
        {
            return Singleton<UIManager>.Instance.OpenWidget("UI/SignAward/UIWidgetVIPGetMultScoreCoin",openParam);
        }
        
    }
}
