/*
 * Holds a command string so that OnFail can close that command's waiting message and show a server
 * timeout notice.
 */
using UnityEngine;
using ElmeTia.GlobalUI;

namespace ElmeTia.Utils
{
    public class OnlineFail
    {
        public string CommandStr;

        public void OnFail()
        {
            UIAPI.CloseDoingWaitMessage(CommandStr);
            UIAPI.ShowNotifyMessage("请求服务器响应超时");
        }
    }
}
