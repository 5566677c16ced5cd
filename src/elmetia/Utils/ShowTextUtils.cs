/*
 * Returns the given text unchanged, giving display strings one shared entry point.
 */
using UnityEngine;

using UnityEngine.Networking;

namespace ElmeTia.Utils
{
    public class ShowTextUtils
    {
        //获取程序中展示文字
        public static string GetShowText(string content)
        {
            return content;
        }
    }
}
