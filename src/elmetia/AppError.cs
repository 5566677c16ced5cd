/*
 * Hooks Unity's log stream so that error, assert and exception logs are reported. The handler
 * builds a ClientErrorMsg from the log type, the message and a shortened stack trace. It sends the
 * message through LoginOnlineManager, then shows an error dialog with the log type and text. When
 * IsQuitWhenException is set, the app quits straight after the dialog opens, and again when a
 * dialog button is pressed. Lower log types such as Log and Warning are ignored.
 */
using SysaRix.Codec;
using SysaRix.EG_Debuger;
using ElmeTia.ClientServices;
using ElmeTia.GlobalUI;
using loginServer.server.c2s;
using System;
using System.Text.RegularExpressions;
using SysaRix;
using UnityEngine;

namespace ElmeTia
{
    public class AppError
    {
        public static bool IsQuitWhenException;

        public static void Init()
        {
            // Removing the handler before adding it keeps exactly one subscription when Init runs
            // again, for example when AppMain restarts and calls StartUp a second time.
            Application.logMessageReceived -= Handler;
            Application.logMessageReceived += Handler;
        }

        private static void Handler(string condition, string stackTrace, LogType type)
        {
            if (type == LogType.Error || type == LogType.Assert || type == LogType.Exception)
            {
                string title = "[type]:" + type.ToString() + " " + condition;
                
                ClientErrorMsg errorMsg = new ClientErrorMsg();
                errorMsg.errorCode = type.ToString();
                // The trace is cut to its first three lines to keep the report short.
                errorMsg.errorStr = condition + " [ST]: " + GetShortStackTrace(stackTrace, 3);
                
                // This goes out as a warning, so the handler is not triggered again by its own
                // report.
                Debug.LogWarningFormat("<Send_Error>: code: {0}, {1}", errorMsg.errorCode, errorMsg.errorStr);
                
                Singleton<LoginOnlineManager>.Instance.Send(544, PBSerializer.NSerialize(errorMsg));
                UIAPI.ShowErrorWndMsgBox(title, OnWndBtns);
                if (IsQuitWhenException) Application.Quit();
            }
        }

        private static void OnWndBtns(int index)
        {
            if (IsQuitWhenException) Application.Quit();
        }

        private static string GetShortStackTrace(string stackTrace, int atTimes)
        {
            string temp = "";
            // An empty trace splits into one empty element, so the result is just "->".
            string[] array = Regex.Split(stackTrace, "\\n");
            for (int i = 0; i < array.Length && i < atTimes; i++)
            {
                // The regex removes everything after "(at" up to the next colon or the end of the
                // line. "Foo.Bar () (at Assets/X.cs:12)" becomes "Foo.Bar () (at:12)". Each kept
                // line gets "->" appended, the last line included.
                temp += Regex.Replace(array[i], "(?<=\\(at).*?(?=(:|$))", "") + "->";
            }
            return temp;
        }

        /// <summary>
        /// Builds a one-line trace: the first frame with its method, line and column, then each
        /// later frame with its method and column only.
        /// </summary>
        private static string GetSimpleStackTrace()
        {
            System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace(true);
            string temp = "";
            for (int i = 0; i < 1; i++)
            {
                System.Diagnostics.StackFrame frame = trace.GetFrame(i);
                temp += string.Format(" {0}.{1}", frame.GetMethod().DeclaringType.Name, frame.GetMethod().Name);
                temp += string.Format(" L: {0}", frame.GetFileLineNumber());
                temp += string.Format(" C: {0}", frame.GetFileColumnNumber());
            }

            for (int i = 1; i < trace.FrameCount; i++)
            {
                if (i >= trace.FrameCount)
                {
                    break;
                }

                System.Diagnostics.StackFrame frame = trace.GetFrame(i);
                temp += string.Format("-> {0}.{1}", frame.GetMethod().DeclaringType.Name, frame.GetMethod().Name);
                temp += string.Format(" C: {0}", frame.GetFileColumnNumber());
            }

            return temp;
        }
    }
}
