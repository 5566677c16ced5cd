/*
 * Runs a busy indicator that tracks pending commands by key. Each open stores a command's message,
 * sizes the panel to fit it and shows it. TryClose drops one command, closes the widget when none
 * remain, and otherwise shows a remaining message. Update shows the spinner only after
 * UIConfig.ShowDongWaitTime seconds have passed since the last close, and rotates it every frame.
 */
using SysaRix;
using SysaRix.EG_Debuger;
using SysaRix.EG_Unity.UI;
using ElmeTia.ConfigData;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace ElmeTia.UI
{
    public class UIWidgetDoingWait : UIWidget
    {
        public RectTransform ShowPartRT;

        public Text UIMessage;

        public Image ImageDoing;

        /// <summary>
        /// Degrees per second around Z, so the default is a quarter turn each second.
        /// </summary>
        public Vector3 DoingRotateSpeed = new Vector3(0, 0, -90);

        public class DoingWaitCommand
        {
            public string ShowStr;
            public string CommandStr;
        }

        /// <summary>
        /// Maps command string to message. Opening the same command again only replaces its
        /// message, so one TryClose clears it however many times it was opened.
        /// </summary>
        private Dictionary<string, string> DWCs = new Dictionary<string, string>();

        /// <summary>
        /// Reset only in OnClose, so opens that stack while the widget is up do not restart the
        /// spinner delay.
        /// </summary>
        private float m_ShowPastTime = 0;

        void Update()
        {
            m_ShowPastTime += Time.deltaTime;
            if (UIConfig.ShowDongWaitTime <= m_ShowPastTime)
            {
                ImageDoing.gameObject.SetActive(true);
            }
            else
            {
                ImageDoing.gameObject.SetActive(false);
            }

            ImageDoing.transform.Rotate(this.DoingRotateSpeed * Time.deltaTime);
        }

        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);

            DoingWaitCommand dwc = arg as DoingWaitCommand;
            // With any other argument the widget stays open with its old text and tracks nothing
            // new.
            if (null == dwc)
            {
                return;
            }

            string dString = "";
            // CommandStr must not be null, because Dictionary rejects null keys.
            if (DWCs.TryGetValue(dwc.CommandStr, out dString))
            {
                DWCs[dwc.CommandStr] = dwc.ShowStr;
            }
            else
            {
                DWCs.Add(dwc.CommandStr, dwc.ShowStr);
            }

            // Width is 20 per character plus two characters of padding, and height is 50. An
            // 8-character message gives 20 × (8 + 2) = 200.
            this.ShowPartRT.sizeDelta = new UnityEngine.Vector2(10.0f * 2.0f * (dwc.ShowStr.Length + 2.0f), 1.0f * 50);
            this.UIMessage.text = dwc.ShowStr;

            DebugHelper.Log("<OPEN,DoingWait> : {0}, {1}", dwc.CommandStr, UIMessage.text);
        }

        protected override void OnClose(object arg = null)
        {
            base.OnClose(arg);

            m_ShowPastTime = 0;
        }

        public void TryClose(string commandStr)
        {
            if (string.IsNullOrEmpty(commandStr))
            {
                return;
            }

            DWCs.Remove(commandStr);

            DebugHelper.Log("<CLOSE,DoingWait> : {0}", commandStr);

            if (0 >= DWCs.Count)
            {
                UIMessage.text = "";
                UIManager.Instance.CloseWidget("UI/Common/UIWidgetDoingWait", commandStr, false);
            }
            else
            {
                // Shows the first entry enumerated; Dictionary order is not guaranteed, so this
                // can be any remaining message.
                foreach (var kv in DWCs)
                {
                    UIMessage.text = kv.Value;
                    return;
                }
            }
        }

        public void ForceCloseAll()
        {
            DebugHelper.Log("<CLOSE,DoingWait> : {0}", "ForceCloseAll");

            UIMessage.text = "";
            DWCs.Clear();

            UIManager.Instance.CloseWidget("UI/Common/UIWidgetDoingWait", "ForceCloseAll", false);
        }
    }
}
