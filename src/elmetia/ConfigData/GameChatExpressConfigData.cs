/*
 * Holds one chat expression entry: its numeric ID and sprite name.
 */
using UnityEngine;
using UnityEngine.U2D;

namespace ElmeTia.ConfigData
{
    public class GameChatExpressConfigData
    {
        /// <summary>
        /// 表情的编号ID
        /// </summary>
        public int ID;
        public string SpriteStr;
    }
}
