/*
 * Public mutable timeout values, plus a factory that builds a timeout callback bound to one
 * command string.
 */
using UnityEngine;
using ElmeTia.GlobalUI;

namespace ElmeTia.Utils
{
    public class OnlineUtils
    {
        public static float NormalTimtOut = 30;
        public static float TempTimeOut = 1F;
        public static float Never9999 = -9999;

        public static System.Action InstanceOnFailAction(string commandStr)
        {
            // A new OnlineFail per call ties each callback to its own command, so pending requests
            // never share one.
            return new System.Action(
                    new OnlineFail { CommandStr = commandStr }.OnFail
                );
        }

    }
}
