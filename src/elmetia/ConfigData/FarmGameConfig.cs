/*
 * Maps farm monster IDs to display data and turns an ID into a sprite, a base-game monster kind ID
 * or a UI monster object. Init loads two sprite atlases into a dictionary keyed by name. It then
 * fills FarmMonsterConfigDataMaps with a fixed table of 27 entries, and each entry names an atlas
 * and a sprite inside it. The lookup methods read only those two dictionaries, so Init must run
 * first: before it, FarmMonsterConfigDataMaps is null and every lookup throws. GetUIMonsterGOByID
 * builds on GetMonsterKindIDByID and hands the kind ID to a view factory.
 */
namespace ElmeTia.ConfigData
{
    using SysaRix;
    using SysaRix.EG_Unity;
    using ElmeTia.ClientServices;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.U2D;

    public class FarmGameConfig
    {
        /// <summary>
        /// Key of the fallback entry that Init adds first; its value lies outside the 1 to 26 range
        /// of the other keys, and moving it into that range would make a later Add throw on the
        /// duplicate key.
        /// </summary>
        public int DefaultFarmMonsterKindID = 0x270f;
        /// <summary>
        /// Atlas cache keyed by the same names that FarmMonsterConfigData.SAStr stores; it is
        /// created with the object and never cleared, so a second call to Init throws on its first
        /// Add.
        /// </summary>
        private Dictionary<string, SpriteAtlas> m_farmMonsterSAs = new Dictionary<string, SpriteAtlas>();
        /// <summary>
        /// Null until Init runs; each Init call replaces it with a fresh dictionary.
        /// </summary>
        public Dictionary<int, FarmMonsterConfigData> FarmMonsterConfigDataMaps;

        public void Init()
        {
            // These keys must match the SAStr values in the table below, or GetMonsterSpriteByID
            // finds no atlas and returns null.
            this.m_farmMonsterSAs.Add("SA_FarmMonster01", ResourceManager.LoadAsset<SpriteAtlas>("UI/Farm/SA_FarmMonster01", false));
            this.m_farmMonsterSAs.Add("SA_FarmMonster02", ResourceManager.LoadAsset<SpriteAtlas>("UI/Farm/SA_FarmMonster02", false));
            this.FarmMonsterConfigDataMaps = new Dictionary<int, FarmMonsterConfigData>();
            // The default entry uses the same sprite name as entry 20, so both show the same
            // image.
            this.FarmMonsterConfigDataMaps.Add(this.DefaultFarmMonsterKindID, new FarmMonsterConfigData { 
                MonsterID = this.DefaultFarmMonsterKindID,
                BasicGameMonsterKindID = 0x270f,
                SAStr = "SA_FarmMonster01",
                ImageStr = "dw_kl1@2x"
            });
            // In every entry, MonsterID and BasicGameMonsterKindID equal the dictionary key, so
            // for a known ID GetMonsterKindIDByID returns its input unchanged.
            this.FarmMonsterConfigDataMaps.Add(1, new FarmMonsterConfigData { 
                MonsterID = 1,
                BasicGameMonsterKindID = 1,
                SAStr = "SA_FarmMonster01",
                ImageStr = "dw_wn1@2x"
            });
            this.FarmMonsterConfigDataMaps.Add(2, new FarmMonsterConfigData { 
                MonsterID = 2,
                BasicGameMonsterKindID = 2,
                SAStr = "SA_FarmMonster01",
                ImageStr = "dw_mif1@2x"
            });
            this.FarmMonsterConfigDataMaps.Add(3, new FarmMonsterConfigData { 
                MonsterID = 3,
                BasicGameMonsterKindID = 3,
                SAStr = "SA_FarmMonster01",
                ImageStr = "dw_ggj1@2x"
            });
            this.FarmMonsterConfigDataMaps.Add(4, new FarmMonsterConfigData { 
                MonsterID = 4,
                BasicGameMonsterKindID = 4,
                SAStr = "SA_FarmMonster01",
                ImageStr = "dw_tct1@2x"
            });
            this.FarmMonsterConfigDataMaps.Add(5, new FarmMonsterConfigData { 
                MonsterID = 5,
                BasicGameMonsterKindID = 5,
                SAStr = "SA_FarmMonster01",
                ImageStr = "dw_mf2@2x"
            });
            this.FarmMonsterConfigDataMaps.Add(6, new FarmMonsterConfigData { 
                MonsterID = 6,
                BasicGameMonsterKindID = 6,
                SAStr = "SA_FarmMonster01",
                ImageStr = "dw_ggj2@2x"
            });
            this.FarmMonsterConfigDataMaps.Add(7, new FarmMonsterConfigData { 
                MonsterID = 7,
                BasicGameMonsterKindID = 7,
                SAStr = "SA_FarmMonster01",
                ImageStr = "dw_tct2@2x"
            });
            this.FarmMonsterConfigDataMaps.Add(8, new FarmMonsterConfigData { 
                MonsterID = 8,
                BasicGameMonsterKindID = 8,
                SAStr = "SA_FarmMonster01",
                ImageStr = "dw_xhx1@2x"
            });
            this.FarmMonsterConfigDataMaps.Add(9, new FarmMonsterConfigData { 
                MonsterID = 9,
                BasicGameMonsterKindID = 9,
                SAStr = "SA_FarmMonster01",
                ImageStr = "dw_mhl1@2x"
            });
            this.FarmMonsterConfigDataMaps.Add(10, new FarmMonsterConfigData { 
                MonsterID = 10,
                BasicGameMonsterKindID = 10,
                SAStr = "SA_FarmMonster01",
                ImageStr = "dw_xhx2@2x"
            });
            this.FarmMonsterConfigDataMaps.Add(11, new FarmMonsterConfigData { 
                MonsterID = 11,
                BasicGameMonsterKindID = 11,
                SAStr = "SA_FarmMonster01",
                ImageStr = "dw_mhl2@2x"
            });
            this.FarmMonsterConfigDataMaps.Add(12, new FarmMonsterConfigData { 
                MonsterID = 12,
                BasicGameMonsterKindID = 12,
                SAStr = "SA_FarmMonster01",
                ImageStr = "dw_hl1@2x"
            });
            this.FarmMonsterConfigDataMaps.Add(13, new FarmMonsterConfigData { 
                MonsterID = 13,
                BasicGameMonsterKindID = 13,
                SAStr = "SA_FarmMonster01",
                ImageStr = "dw_hl2@2x"
            });
            this.FarmMonsterConfigDataMaps.Add(14, new FarmMonsterConfigData { 
                MonsterID = 14,
                BasicGameMonsterKindID = 14,
                SAStr = "SA_FarmMonster01",
                ImageStr = "dw_ytt1@2x"
            });
            this.FarmMonsterConfigDataMaps.Add(15, new FarmMonsterConfigData { 
                MonsterID = 15,
                BasicGameMonsterKindID = 15,
                SAStr = "SA_FarmMonster01",
                ImageStr = "dw_yt3@2x"
            });
            this.FarmMonsterConfigDataMaps.Add(0x10, new FarmMonsterConfigData { 
                MonsterID = 0x10,
                BasicGameMonsterKindID = 0x10,
                SAStr = "SA_FarmMonster01",
                ImageStr = "dw_hx1@2x"
            });
            // Entry 0x11 (17) is the only one that draws from SA_FarmMonster02; all the others use
            // SA_FarmMonster01.
            this.FarmMonsterConfigDataMaps.Add(0x11, new FarmMonsterConfigData { 
                MonsterID = 0x11,
                BasicGameMonsterKindID = 0x11,
                SAStr = "SA_FarmMonster02",
                ImageStr = "dw_sz1@2x"
            });
            this.FarmMonsterConfigDataMaps.Add(0x12, new FarmMonsterConfigData { 
                MonsterID = 0x12,
                BasicGameMonsterKindID = 0x12,
                SAStr = "SA_FarmMonster01",
                ImageStr = "dw_bz1@2x"
            });
            this.FarmMonsterConfigDataMaps.Add(0x13, new FarmMonsterConfigData { 
                MonsterID = 0x13,
                BasicGameMonsterKindID = 0x13,
                SAStr = "SA_FarmMonster01",
                ImageStr = "dw_hm@2x"
            });
            this.FarmMonsterConfigDataMaps.Add(20, new FarmMonsterConfigData { 
                MonsterID = 20,
                BasicGameMonsterKindID = 20,
                SAStr = "SA_FarmMonster01",
                ImageStr = "dw_kl1@2x"
            });
            this.FarmMonsterConfigDataMaps.Add(0x15, new FarmMonsterConfigData { 
                MonsterID = 0x15,
                BasicGameMonsterKindID = 0x15,
                SAStr = "SA_FarmMonster01",
                ImageStr = "dw_nmw1@2x"
            });
            this.FarmMonsterConfigDataMaps.Add(0x16, new FarmMonsterConfigData { 
                MonsterID = 0x16,
                BasicGameMonsterKindID = 0x16,
                SAStr = "SA_FarmMonster01",
                ImageStr = "dw_hl3@2x"
            });
            // Shares its sprite name with entry 14.
            this.FarmMonsterConfigDataMaps.Add(0x17, new FarmMonsterConfigData { 
                MonsterID = 0x17,
                BasicGameMonsterKindID = 0x17,
                SAStr = "SA_FarmMonster01",
                ImageStr = "dw_ytt1@2x"
            });
            this.FarmMonsterConfigDataMaps.Add(0x18, new FarmMonsterConfigData { 
                MonsterID = 0x18,
                BasicGameMonsterKindID = 0x18,
                SAStr = "SA_FarmMonster01",
                ImageStr = "dw_hx2@2x"
            });
            this.FarmMonsterConfigDataMaps.Add(0x19, new FarmMonsterConfigData { 
                MonsterID = 0x19,
                BasicGameMonsterKindID = 0x19,
                SAStr = "SA_FarmMonster01",
                ImageStr = "dw_sz2@2x"
            });
            this.FarmMonsterConfigDataMaps.Add(0x1a, new FarmMonsterConfigData { 
                MonsterID = 0x1a,
                BasicGameMonsterKindID = 0x1a,
                SAStr = "SA_FarmMonster01",
                ImageStr = "dw_kl2@2x"
            });
        }

        /// <summary>
        /// Maps a feed item ID to a sprite slot: 100 gives 0, 101 gives 1, and any other value,
        /// including unknown or negative IDs, gives 2.
        /// </summary>
        public int GetFeedItemSpriteIndex(int itemID)
        {
            if (100 == itemID)
            {
                return 0;
            }
            if (101 == itemID)
            {
                return 1;
            }
            return 2;
        }

        /// <summary>
        /// Returns the base-game kind ID stored for farmMonsterID, or -1 when the ID has no entry;
        /// for example, 5 returns 5 and 27 returns -1.
        /// </summary>
        public int GetMonsterKindIDByID(int farmMonsterID)
        {
            FarmMonsterConfigData data = null;
            // On a miss, TryGetValue leaves data null, and the check below relies on that.
            this.FarmMonsterConfigDataMaps.TryGetValue(farmMonsterID, out data);
            if (data != null)
            {
                return data.BasicGameMonsterKindID;
            }
            return -1;
        }

        /// <summary>
        /// Resolves the ID in two steps, first the entry and then its atlas by SAStr, and returns
        /// null if either lookup misses; otherwise the sprite named ImageStr comes from that atlas.
        /// </summary>
        public Sprite GetMonsterSpriteByID(int farmMonsterID)
        {
            FarmMonsterConfigData data = null;
            this.FarmMonsterConfigDataMaps.TryGetValue(farmMonsterID, out data);
            if (data == null)
            {
                return null;
            }
            SpriteAtlas atlas = null;
            this.m_farmMonsterSAs.TryGetValue(data.SAStr, out atlas);
            if (null != atlas)
            {
                return atlas.GetSprite(data.ImageStr);
            }
            return null;
        }

        public GameObject GetUIMonsterGOByID(int farmMonsterID)
        {
            // An unknown ID reaches the view factory as -1, because no check is made here.
            return Singleton<ViewFactoryHelpManager>.Instance.GetUIMonsterInstanceView(this.GetMonsterKindIDByID(farmMonsterID));
        }

        /// <summary>
        /// One row of the farm monster table: SAStr selects a key in m_farmMonsterSAs, and ImageStr
        /// selects a sprite name inside that atlas.
        /// </summary>
        public class FarmMonsterConfigData
        {
            public int MonsterID;
            public int BasicGameMonsterKindID;
            public string SAStr;
            public string ImageStr;
        }
    }
}
