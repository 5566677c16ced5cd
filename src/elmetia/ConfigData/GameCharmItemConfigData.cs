using UnityEngine;
using UnityEngine.U2D;

namespace ElmeTia.ConfigData
{
    /// <summary>
    /// One charm item row: the item ID with its sprite name and effect name.
    /// </summary>
    public class GameCharmItemConfigData
    {
        /// <summary>
        /// 道具的编号ID
        /// </summary>
        public int ItemID;
        /// <summary>
        /// 道具的Sprite的名字
        /// </summary>
        public string SpriteStr;
        /// <summary>
        /// 道具作用的FX的名字
        /// </summary>
        public string FXStr;
    }



}
