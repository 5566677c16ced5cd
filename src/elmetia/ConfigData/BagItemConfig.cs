/*
 * Maps three hard-coded bag item IDs (100 to 102) to an atlas path and a sprite name, and resolves
 * an item ID to a Sprite. Init must run first. It builds the ID table and then calls InitSAs,
 * which loads the one atlas and caches it under its path key. GetItemSpriteByID looks up the
 * entry, and GetItemSprite finds the cached atlas by the entry's SAName and asks it for the sprite
 * by name. An unknown ID returns null silently; a missing atlas returns null with a warning.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.U2D;
using SysaRix.EG_Debuger;
using SysaRix.EG_Unity;
#pragma warning disable 219
#pragma warning disable 109
#pragma warning disable 414
#pragma warning disable 108
#pragma warning disable 162
#pragma warning disable 0642

namespace ElmeTia.ConfigData {
    public class BagItemConfig {
        private Dictionary<string, SpriteAtlas> m_SAMaps = new Dictionary<string, SpriteAtlas> ();

        /// <summary>
        /// Null until Init runs, so calling GetItemSpriteByID before Init throws on TryGetValue.
        /// </summary>
        public Dictionary<int, BagItemInfoConfigData> BagItemInfoConfigDataMaps;

        public class BagItemInfoConfigData {
            public int ItemID;
            public string SAName;
            public string SpriteName;
        }
        public string DropItemResPath = "Misc/Prefab/DropItem"; 

        public void Init () {
            BagItemInfoConfigDataMaps = new Dictionary<int, BagItemInfoConfigData> ();
            // Add throws on a duplicate key, so each ID may appear only once here.
            BagItemInfoConfigDataMaps.Add (100, new BagItemInfoConfigData () {
                ItemID = 100,
                SAName = "BagItem/SA_Set001",
                SpriteName = "FeedItem100",
            });
            BagItemInfoConfigDataMaps.Add (101, new BagItemInfoConfigData () {
                ItemID = 101,
                SAName = "BagItem/SA_Set001",
                SpriteName = "FeedItem101",
            });
            BagItemInfoConfigDataMaps.Add (102, new BagItemInfoConfigData () {
                ItemID = 102,
                SAName = "BagItem/SA_Set001",
                SpriteName = "FeedItem102",
            });
            this.InitSAs ();
        }

        public Sprite GetItemSpriteByID (int itemID) {
            BagItemInfoConfigData resData = null;
            BagItemInfoConfigDataMaps.TryGetValue (itemID, out resData);
            if (resData == null)
                return null;
            return GetItemSprite (resData.SAName, resData.SpriteName);
        }
        private Sprite GetItemSprite (string sAName, string spriteName) {
            SpriteAtlas sa = null;
            m_SAMaps.TryGetValue (sAName, out sa);
            if (null != sa) {
                return sa.GetSprite (spriteName);
            }
            DebugHelper.LogWarning ("无法获得指定的道具Sprite, SA {0} Sprite {1}", sAName, spriteName);
            return null;
        }

        void InitSAs () { //初始化
            // Clearing first keeps a second Init from throwing on the duplicate atlas key.
            m_SAMaps.Clear ();
            // If the load returns null, that null is stored, and GetItemSprite treats it like a
            // missing atlas.
            SpriteAtlas SA = ResourceManager.LoadAsset<SpriteAtlas> ("BagItem/SA_Set001", false);
            // This key must match the SAName strings in the table exactly, or lookups fall through
            // to the warning.
            m_SAMaps.Add ("BagItem/SA_Set001", SA);
        }
    }
}
