/*
 * A singleton holds the client's built-in configuration: tuning values for hammers, monsters, hit
 * effects, coin animation and charm items, plus lookup tables that InitSingleton fills.
 * InitSingleton calls one Init method per table, and each creates a new dictionary and fills it
 * with literal entries or entries built from a list or a counter. It then hands further setup to
 * the FarmGameConfig and BagItemConfig objects made by their field initializers. The getters read
 * these tables and, on a missing key, return null or a fixed fallback. Several tables are linked
 * by shared keys: VIP entries name item IDs used in ItemConfigDataMaps, and a VIP level is used as
 * an index into HammerKindIDs.
 */
using ElmeTia.ConfigData;
using UnityEngine;
using SysaRix;
using System.Collections.Generic;

namespace ElmeTia.ClientServices
{
    /// <summary>
    /// The table fields have no initializer, so they stay null until InitSingleton has run.
    /// GetVIPConfigDataByID and GetItemConfigDataByID read through
    /// Singleton&lt;GlobalConfigDataManager&gt;.Instance rather than this, so they always consult
    /// the shared instance's tables. The static and const members are shared by every instance and
    /// can be read without going through Instance.
    /// </summary>
    public class GlobalConfigDataManager : Singleton<GlobalConfigDataManager>
    {

        #region 重要配置参数


        /// <summary>
        /// 客户端请求的默认超时时间
        /// </summary>
        public static float CommonNetRequestTimeOut = 30f;

        /// <summary>
        /// 农场玩法配置
        /// </summary>
        public FarmGameConfig FarmGameConfig = new FarmGameConfig();

        /// <summary>
        /// 背包物品配置
        /// </summary>
        public BagItemConfig BagItemConfig = new BagItemConfig();

        /// <summary>
        /// 怪物的倍率从2倍开始
        /// </summary>
        public int MinMonsterMult = 2;

        /// <summary>
        /// 默认出现的最小倍率
        /// </summary>
        public int DefaultMonsterMinMult = 5;

        /// <summary>
        /// 默认出现的最大倍率
        /// </summary>
        public int DefaultMonsterMaxMult = 30;

        /// <summary>
        /// 点击必中时每次进入补间动画的间隔
        /// </summary>
        public float MustHitInterval = 0.1f;
        #endregion

        #region 锤子的配置参数

        /// <summary>
        /// Scales the main player's hammer uniformly, by 1.3 on each axis.
        /// </summary>
        public Vector3 MainPlayerHammerScale = new Vector3(1.3f, 1.3f, 1.3f);

        /// <summary>
        /// This field is static, so one value serves every instance, and a change made at run time
        /// is seen by all readers.
        /// </summary>
        public static Vector3 FXHammerHitFXOffset = new Vector3(-1, -0.3f, 0);

        /// <summary>
        /// Unity Color channels are floats from 0 to 1, so each 8-bit value is divided by 255. Here
        /// 207/255 is about 0.81 per channel, a light grey, with alpha 1 for full opacity.
        /// </summary>
        public static Color OtherHammerColor = new Color(207f / 255f, 207f / 255f, 207f / 255f, 1f);

        public static Color MainplayerHammerColor = Color.white;

        /// <summary>
        /// This path matches what InitHammerConfig builds for kind 1, since "Hammer/Image/hammer_"
        /// + 1 gives this string. The two stay in step only while kind 1 keeps this naming.
        /// </summary>
        public string DefaultHammerImagePath = "Hammer/Image/hammer_1";

        /// <summary>
        /// This path matches the prefab path InitHammerConfig builds for kind 1.
        /// </summary>
        public string DefaultHammerPrefabPath = "Hammer/Prefab/hammer_1";

        /// <summary>
        /// The order of this list matters. InitHammerConfig makes one table entry per element, and
        /// GetHammerKindIDByVIPLv uses a VIP level as a position in the list, so level 0 gives kind
        /// 1 and level 5 gives kind 6. A repeated ID would make Dictionary.Add throw in
        /// InitHammerConfig.
        /// </summary>
        public List<int> HammerKindIDs = new List<int>() { 1, 2, 3, 4, 5, 6 };

        //锤子的配置
        public Dictionary<int, HammerConfigData> HammerConfigDataMaps;

        /// Hammer锤中Mouse的特效
        public static string FXMouseBombResPath = "FX/Prefab/FX_MouseBomb";

        /// <summary>
        /// Animation name for the bomb effect, given as a plain string.
        /// </summary>
        public static string FXMouseBombAnimStr = "BombAnim";

        /// <summary>
        /// Offset for the bomb effect. The small negative z moves it along the depth axis relative
        /// to the point it is placed at.
        /// </summary>
        public static Vector3 FXMouseBombOffset = new Vector3(0, -0.55f, -0.05f);

        /// Hammer锤子的击打特效
        public const string FXHammerHitFXResPath = "FX/Prefab/FX_HammerHit";

        /// <summary>
        /// Being const, this value and the path above are copied into calling code when it is
        /// compiled, unlike the static fields, which are read at run time.
        /// </summary>
        public const string FXHammerHitFXAnimStr = "HammerHitFX";

        /// <summary>
        /// Offset for the hammer at a hole. This is an instance field, so it is read through the
        /// singleton instance.
        /// </summary>
        public Vector3 HammerHoleOffset = new Vector3(1.75f, 0.67f, -1f);

        /// <summary>
        /// Normal-size scale for the catch effect: 0.8 on x and y, with z left at 1.
        /// </summary>
        public static Vector3 FXCatchMouseNormalScale = new Vector3(0.8f, 0.8f, 1f);

        /// <summary>
        /// Small-size scale for the catch effect, half the normal x and y scale (0.4 against 0.8).
        /// </summary>
        public static Vector3 FXCatchMouseSmallScale = new Vector3(0.4f, 0.4f, 1f);

        /// <summary>
        /// Shifts the catch effect one unit along x when it is shown in UI.
        /// </summary>
        public static Vector3 FXCatchMouseUIOffset = new Vector3(1f, 0f, 0f);

        /// <summary>
        /// The field name and the prefab it points to differ, so go by the path when tracing what
        /// gets loaded.
        /// </summary>
        public static string FXPopMouseResPath = "FX/Prefab/FX_CoinExplosion";

        /// <summary>
        /// Lifetime of the catch effect, in seconds.
        /// </summary>
        public static float FXCatchLiveTime = 1.5f;
        #endregion

        #region 怪物的配置参数

        //怪物的配置
        public Dictionary<int, MonsterConfigData> MonsterConfigDataMaps;

        /// <summary>
        /// 默认怪物的种类
        /// </summary>
        public int DefaultMonsterKindID = 9999;

        /// <summary>
        /// Separate from the table entry keyed by DefaultMonsterKindID, which InitMonsterConfig
        /// gives the prefab "Monster/Prefab/monster_ExampleM". Editing one of them does not change
        /// the other.
        /// </summary>
        public string DefaultMonsterPrefabPath = "Monster/Prefab/monster_tuzi";

        /// <summary>
        /// 120/255 is about 0.47 per channel. The three-argument Color constructor sets alpha to 1.
        /// </summary>
        public Color MonsterDarkColor = new Color(120f / 255f, 120f / 255f, 120f / 255f);

        /// <summary>
        /// 怪物锤中的偏移量
        /// </summary>
        public Vector3 MonsterUnderHoleOffset = new Vector3(0.8f, -0.3f, 0f);

        /// <summary>
        /// 怪物出土的时间
        /// </summary>
        public const float MonsterOutTime = 0.5f;

        /// <summary>
        /// 怪物消失的时间
        /// </summary>
        public const float MonsterDisappearTime = 0.3f;
        /// <summary>
        /// LiveTime无限长
        /// </summary>
        public const int UnForceLiveTime = -1;

        /// <summary>
        /// 怪物默认的移动速度
        /// </summary>
        public float DefaultMonsterMoveSpeed = 5.7f;

        /// <summary>
        /// 怪物的出土位置偏移量
        /// </summary>
        public Vector3 DefaultMonsterHoleOutOffset = new Vector3(0.8f, 1.68f, 0f);

        /// <summary>
        /// Animation state names stored as plain strings. The prefabs' animators must use the same
        /// names, with the same case.
        /// </summary>
        public string MonsterAnimStr_Idle = "idle";

        /// <summary>
        /// Name of the hurt animation state, matched as an exact string.
        /// </summary>
        public string MonsterAnimStr_Hurt = "hurt";

        /// <summary>
        /// Name of the die animation state, matched as an exact string.
        /// </summary>
        public string MonsterAnimStr_Die = "die";

        /// <summary>
        /// Offset for the bubble that shows the score number.
        /// </summary>
        public Vector3 BubbleScoreNumOffset = new Vector3(0.8f, 0.3f, 0f);

        #endregion

        #region 头像的配置参数

        //玩家头像的配置
        public Dictionary<int, string> HeadImageConfigDataMaps;
        #endregion

        #region 金币的动态生成配置
        /// <summary>
        /// Resource path of the coin prefab that is created for the animation.
        /// </summary>
        public string AnimCoinResPath = "Misc/Prefab/AnimCoin";

        /// <summary>
        /// Flight time of an animated coin, in seconds.
        /// </summary>
        public float AnimCoinFlyTime = 0.8f;
        #endregion

        #region Vip配置
        /// <summary>
        /// Keyed by VIP level, from 0 to 5. GetMaxVIPLv depends on the keys running without gaps
        /// from 0.
        /// </summary>
        public Dictionary<int, VIPConfigData> VIPConfigDataMaps;
        #endregion

        #region 物品配置
        /// <summary>
        /// 比例系数
        /// </summary>
        public const long PresentToScore = 20;

        /// <summary>
        /// 物品配置
        /// </summary>
        public Dictionary<string, ItemConfigData> ItemConfigDataMaps;
        #endregion

        #region 互动配置
        /// <summary>
        /// 游戏内聊天表情配置
        /// </summary>
        public Dictionary<int, GameChatExpressConfigData> GameChatExpressConfigDataMaps;

        /// <summary>
        /// Keys are 1, 2, 5 and 8, not a continuous range. A direct indexer read with any other key
        /// throws KeyNotFoundException, and TryGetValue returns false.
        /// </summary>
        public Dictionary<int, GameCharmItemConfigData> GameCharmItemConfigDataMaps;

        /// <summary>
        /// UI path of the basic view for a charm item.
        /// </summary>
        public string GameCharmItemBasicUIViewPath = "UI/GameCharm/ViewGameCharmItemEntity";
        #endregion


        public void Check()
        {
            
        }
        /// <summary>
        /// 初始化
        /// </summary>
        protected override void InitSingleton()//初始化一些客户端写死的配置
        {
            // Field initializers have already run by the time this executes, so HammerKindIDs is
            // filled. Each Init method builds a new dictionary, so calling this again replaces the
            // tables instead of adding duplicate keys.
            InitHammerConfig();

            InitMonsterConfig();

            InitHeadConfig();

            InitVIPConfig();

            InitItemConfig();

            InitGameChatConfig();

            InitGameCharmItemConfig();

            // Calls Init on the two sub-config objects. Both were created by their field
            // initializers, so neither reference is null here.
            FarmGameConfig.Init();

            BagItemConfig.Init();
        }

        /// <summary>
        /// 获取最大VIP等级ID
        /// </summary>
        /// <returns></returns>
        public int GetMaxVIPLv()
        {
            // Works out the top level from the entry count: six entries for levels 0 to 5 give 5.
            // The result is right only while the keys are 0 to Count-1 with no gaps. Before
            // InitVIPConfig runs, the map is null and this line throws.
            return VIPConfigDataMaps.Count - 1;
        }


        void InitVIPConfig()
        {
            // A new dictionary each time, so a second initialization does not hit duplicate-key
            // errors.
            VIPConfigDataMaps = new Dictionary<int, VIPConfigData>();

            // Level 0 has no diamond image. Each entry's ItemIDStr is a key in ItemConfigDataMaps,
            // and each DiamondImageStr matches that item's SpriteName; here both are empty.
            VIPConfigDataMaps.Add(0, new VIPConfigData
            {
                LvID = 0,
                DiamondImageStr = "",
                ItemIDStr = "ItemVip_0"
            });

            VIPConfigDataMaps.Add(1, new VIPConfigData
            {
                LvID = 1,
                DiamondImageStr = "zs_1v",
                ItemIDStr = "ItemVip_1"
            });

            VIPConfigDataMaps.Add(2, new VIPConfigData
            {
                LvID = 2,
                DiamondImageStr = "zs_lan",
                ItemIDStr = "ItemVip_2"
            });

            VIPConfigDataMaps.Add(3, new VIPConfigData
            {
                LvID = 3,
                DiamondImageStr = "zs_zi",
                ItemIDStr = "ItemVip_3"
            });

            VIPConfigDataMaps.Add(4, new VIPConfigData
            {
                LvID = 4,
                DiamondImageStr = "zs_huang",
                ItemIDStr = "ItemVip_4"
            });

            VIPConfigDataMaps.Add(5, new VIPConfigData
            {
                LvID = 5,
                DiamondImageStr = "zs_guang",
                ItemIDStr = "ItemVip_5"
            });
        }

        /// <summary>
        /// Returns the entry for a VIP level, or null for any level without an entry, such as -1 or
        /// 6. Callers must check for null.
        /// </summary>
        public VIPConfigData GetVIPConfigDataByID(int id)
        {
            VIPConfigData config = null;

            // Looks up through the shared instance, not this. TryGetValue sets config to null on a
            // miss, and the code then returns null explicitly.
            if (Singleton<GlobalConfigDataManager>.Instance.VIPConfigDataMaps.TryGetValue(id, out config))
            {
                return config;
            }

            return null;
        }

        /// <summary>
        /// Builds one hammer entry for each ID in HammerKindIDs, in list order.
        /// </summary>
        void InitHammerConfig()
        {
            HammerConfigDataMaps = new Dictionary<int, HammerConfigData>();

            // The loop bound is the list length, so adding an ID to HammerKindIDs adds an entry
            // without other changes here.
            for (int i = 0; i < HammerKindIDs.Count; i++)
            {
                // Both paths append the kind ID to a fixed folder prefix. Kind 3, for example,
                // gets "Hammer/Image/hammer_3" and "Hammer/Prefab/hammer_3".
                var hammerConfigData = new HammerConfigData
                {
                    HammerKindID = HammerKindIDs[i],
                    ImagePath = "Hammer/Image/hammer_" + HammerKindIDs[i],
                    PrefabPath = "Hammer/Prefab/hammer_" + HammerKindIDs[i],
                };

                // Dictionary.Add throws ArgumentException if HammerKindIDs contains the same ID
                // twice.
                HammerConfigDataMaps.Add(HammerKindIDs[i], hammerConfigData);
            }
        }

        /// <summary>
        /// Uses the VIP level as a position in HammerKindIDs. With the current list, level 2 gives
        /// kind 3.
        /// </summary>
        public int GetHammerKindIDByVIPLv(int vipLv)
        {
            // This range check makes sure the list index stays within bounds.
            if (vipLv >= 0 && vipLv < HammerKindIDs.Count)
            {
                return HammerKindIDs[vipLv];
            }

            // Any level outside 0 to Count-1, such as -1 or 6, falls back to kind 1 and does not
            // throw.
            return 1;
        }

        /// <summary>
        /// Fills 31 entries: the default kind (9999) plus kinds 1 to 30. Every entry uses x = 0.8
        /// for HoleOutOffset, and only y changes from kind to kind.
        /// </summary>
        void InitMonsterConfig()
        {
            MonsterConfigDataMaps = new Dictionary<int, MonsterConfigData>();

            // Added first and keyed by DefaultMonsterKindID. If that field is changed to a value
            // from 1 to 30, a later Add throws on the duplicate key. The empty UIPrefabPath means
            // no UI prefab path is set for this kind.
            MonsterConfigDataMaps.Add(DefaultMonsterKindID, new MonsterConfigData
            {
                MonsterKindID = DefaultMonsterKindID,
                ScaleV = 1.0f,
                PrefabPath = "Monster/Prefab/monster_ExampleM",
                HoleOutOffset = new Vector3(0.8f, 1.95f, 0f),
                UIPrefabPath = ""
            });

            // ScaleV is a scale factor per kind, and HoleOutOffset is the offset for coming out of
            // the hole. For snail kind 1 these are 0.75 and y = 0.94.
            MonsterConfigDataMaps.Add(1, new MonsterConfigData
            {
                MonsterKindID = 1,
                ScaleV = 0.75f,
                PrefabPath = "Monster/Prefab/monster_woniu",
                HoleOutOffset = new Vector3(0.8f, 0.94f, 0f),
                UIPrefabPath = "Monster/UIPrefab/UIViewMonster_woniu"
            });

            MonsterConfigDataMaps.Add(2, new MonsterConfigData
            {
                MonsterKindID = 2,
                ScaleV = 0.8f,
                PrefabPath = "Monster/Prefab/T2/monster_mifeng",
                HoleOutOffset = new Vector3(0.8f, 1.2f, 0f),
                UIPrefabPath = "Monster/UIPrefab/T2/UIViewMonster_mifeng"
            });

            MonsterConfigDataMaps.Add(3, new MonsterConfigData
            {
                MonsterKindID = 3,
                ScaleV = 0.7f,
                PrefabPath = "Monster/Prefab/monster_ji",
                HoleOutOffset = new Vector3(0.8f, 1.32f, 0f),
                UIPrefabPath = "Monster/UIPrefab/UIViewMonster_ji"
            });

            MonsterConfigDataMaps.Add(4, new MonsterConfigData
            {
                MonsterKindID = 4,
                ScaleV = 0.7f,
                PrefabPath = "Monster/Prefab/monster_tuzi",
                HoleOutOffset = new Vector3(0.8f, 1.68f, 0f),
                UIPrefabPath = "Monster/UIPrefab/UIViewMonster_tuzi"
            });

            MonsterConfigDataMaps.Add(5, new MonsterConfigData
            {
                MonsterKindID = 5,
                ScaleV = 0.75f,
                PrefabPath = "Monster/Prefab/T2/monster_mifeng2",
                HoleOutOffset = new Vector3(0.8f, 1.5f, 0f),
                UIPrefabPath = "Monster/UIPrefab/T2/UIViewMonster_mifeng2"
            });

            MonsterConfigDataMaps.Add(6, new MonsterConfigData
            {
                MonsterKindID = 6,
                ScaleV = 0.75f,
                PrefabPath = "Monster/Prefab/T2/monster_ji2",
                HoleOutOffset = new Vector3(0.8f, 1.41f, 0f),
                UIPrefabPath = "Monster/UIPrefab/T2/UIViewMonster_ji2"
            });

            MonsterConfigDataMaps.Add(7, new MonsterConfigData
            {
                MonsterKindID = 7,
                ScaleV = 0.75f,
                PrefabPath = "Monster/Prefab/T2/monster_tuzi2",
                HoleOutOffset = new Vector3(0.8f, 1.749f, 0f),
                UIPrefabPath = "Monster/UIPrefab/T2/UIViewMonster_tuzi2"
            });

            MonsterConfigDataMaps.Add(8, new MonsterConfigData
            {
                MonsterKindID = 8,
                ScaleV = 0.75f,
                PrefabPath = "Monster/Prefab/monster_huanxiong",
                HoleOutOffset = new Vector3(0.8f, 1.56f, 0f),
                UIPrefabPath = "Monster/UIPrefab/UIViewMonster_huanxiong"
            });

            MonsterConfigDataMaps.Add(9, new MonsterConfigData
            {
                MonsterKindID = 9,
                ScaleV = 0.8f,
                PrefabPath = "Monster/Prefab/monster_xiaolu",
                HoleOutOffset = new Vector3(0.8f, 1.94f, 0f),
                UIPrefabPath = "Monster/UIPrefab/UIViewMonster_xiaolu"
            });

            MonsterConfigDataMaps.Add(10, new MonsterConfigData
            {
                MonsterKindID = 10,
                ScaleV = 0.8f,
                PrefabPath = "Monster/Prefab/T2/monster_huanxiong2",
                HoleOutOffset = new Vector3(0.8f, 1.787f, 0f),
                UIPrefabPath = "Monster/UIPrefab/T2/UIViewMonster_huanxiong2"
            });

            MonsterConfigDataMaps.Add(11, new MonsterConfigData
            {
                MonsterKindID = 11,
                ScaleV = 0.9f,
                PrefabPath = "Monster/Prefab/T2/monster_lu2",
                HoleOutOffset = new Vector3(0.8f, 1.8f, 0f),
                UIPrefabPath = "Monster/UIPrefab/T2/UIViewMonster_lu2"
            });

            MonsterConfigDataMaps.Add(12, new MonsterConfigData
            {
                MonsterKindID = 12,
                ScaleV = 0.9f,
                PrefabPath = "Monster/Prefab/monster_huli",
                HoleOutOffset = new Vector3(0.8f, 1.82f, 0f),
                UIPrefabPath = "Monster/UIPrefab/UIViewMonster_huli"
            });

            // The sum 0.9 + 0.15 gives a scale of about 1.05, written as base plus extra.
            MonsterConfigDataMaps.Add(13, new MonsterConfigData
            {
                MonsterKindID = 13,
                ScaleV = 0.9f + 0.15f,
                PrefabPath = "Monster/Prefab/T2/monster_huli2",
                HoleOutOffset = new Vector3(0.8f, 1.36f, 0f),
                UIPrefabPath = "Monster/UIPrefab/T2/UIViewMonster_huli2"
            });

            MonsterConfigDataMaps.Add(14, new MonsterConfigData
            {
                MonsterKindID = 14,
                ScaleV = 0.9f,
                PrefabPath = "Monster/Prefab/T2/monster_yangtuo",
                HoleOutOffset = new Vector3(0.8f, 2.05f, 0f),
                UIPrefabPath = "Monster/UIPrefab/T2/UIViewMonster_yangtuo"
            });

            // 0.9 + 0.1 gives about 1.0.
            MonsterConfigDataMaps.Add(15, new MonsterConfigData
            {
                MonsterKindID = 15,
                ScaleV = 0.9f + 0.1f,
                PrefabPath = "Monster/Prefab/T2/monster_yangtuo2",
                HoleOutOffset = new Vector3(0.8f, 1.9f, 0f),
                UIPrefabPath = "Monster/UIPrefab/T2/UIViewMonster_yangtuo2"
            });

            MonsterConfigDataMaps.Add(16, new MonsterConfigData
            {
                MonsterKindID = 16,
                ScaleV = 1f,
                PrefabPath = "Monster/Prefab/T2/monster_heixiong",
                HoleOutOffset = new Vector3(0.8f, 1.9f, 0f),
                UIPrefabPath = "Monster/UIPrefab/T2/UIViewMonster_heixiong"
            });

            MonsterConfigDataMaps.Add(17, new MonsterConfigData
            {
                MonsterKindID = 17,
                ScaleV = 1f,
                PrefabPath = "Monster/Prefab/monster_shizi",
                HoleOutOffset = new Vector3(0.8f, 1.96f, 0),
                UIPrefabPath = "Monster/UIPrefab/UIViewMonster_shizi"
            });

            MonsterConfigDataMaps.Add(18, new MonsterConfigData
            {
                MonsterKindID = 18,
                ScaleV = 1f,
                PrefabPath = "Monster/Prefab/monster_baozi",
                HoleOutOffset = new Vector3(0.8f, 1.8f, 0f),
                UIPrefabPath = "Monster/UIPrefab/UIViewMonster_baozi"
            });

            MonsterConfigDataMaps.Add(19, new MonsterConfigData
            {
                MonsterKindID = 19,
                ScaleV = 1f,
                PrefabPath = "Monster/Prefab/T2/monster_hema",
                HoleOutOffset = new Vector3(0.8f, 1.9f, 0),
                UIPrefabPath = "Monster/UIPrefab/T2/UIViewMonster_hema"
            });

            MonsterConfigDataMaps.Add(20, new MonsterConfigData
            {
                MonsterKindID = 20,
                ScaleV = 1f,
                PrefabPath = "Monster/Prefab/T2/monster_konglong",
                HoleOutOffset = new Vector3(0.8f, 2.037f, 0f),
                UIPrefabPath = "Monster/UIPrefab/T2/UIViewMonster_konglong"
            });

            MonsterConfigDataMaps.Add(21, new MonsterConfigData
            {
                MonsterKindID = 21,
                ScaleV = 1f,
                PrefabPath = "Monster/Prefab/T3/monster_niumowang",
                HoleOutOffset = new Vector3(0.8f, 2.2f, 0f),
                UIPrefabPath = "Monster/UIPrefab/T3/UIViewMonster_niumowang"
            });

            // 1 + 0.05 gives about 1.05, the same scale as kind 23.
            MonsterConfigDataMaps.Add(22, new MonsterConfigData
            {
                MonsterKindID = 22,
                ScaleV = 1f + 0.05f,
                PrefabPath = "Monster/Prefab/T2/monster_huli3",
                HoleOutOffset = new Vector3(0.8f, 1.5f, 0f),
                UIPrefabPath = "Monster/UIPrefab/T2/UIViewMonster_huli3"
            });

            MonsterConfigDataMaps.Add(23, new MonsterConfigData
            {
                MonsterKindID = 23,
                ScaleV = 1f + 0.05f,
                PrefabPath = "Monster/Prefab/T2/monster_yangtuo3",
                HoleOutOffset = new Vector3(0.8f, 1.985f, 0f),
                UIPrefabPath = "Monster/UIPrefab/T2/UIViewMonster_yangtuo3"
            });

            // Uses the same prefab and UI prefab as kind 16. The only difference is the
            // HoleOutOffset y, 1.85 against 1.9.
            MonsterConfigDataMaps.Add(24, new MonsterConfigData
            {
                MonsterKindID = 24,
                ScaleV = 1f,
                PrefabPath = "Monster/Prefab/T2/monster_heixiong",
                HoleOutOffset = new Vector3(0.8f, 1.85f, 0f),
                UIPrefabPath = "Monster/UIPrefab/T2/UIViewMonster_heixiong"
            });

            MonsterConfigDataMaps.Add(25, new MonsterConfigData
            {
                MonsterKindID = 25,
                ScaleV = 1f,
                PrefabPath = "Monster/Prefab/T2/monster_shizi2",
                HoleOutOffset = new Vector3(0.8f, 2.2f, 0f),
                UIPrefabPath = "Monster/UIPrefab/T2/UIViewMonster_shizi2"
            });

            MonsterConfigDataMaps.Add(26, new MonsterConfigData
            {
                MonsterKindID = 26,
                ScaleV = 1f,
                PrefabPath = "Monster/Prefab/T3/monster_konglong2",
                HoleOutOffset = new Vector3(0.8f, 2.12f, 0f),
                UIPrefabPath = "Monster/UIPrefab/T3/UIViewMonster_konglong2"
            });

            // Kinds 27 to 30 leave UIPrefabPath empty, as the default kind does. Code that reads
            // it must handle an empty string.
            MonsterConfigDataMaps.Add(27, new MonsterConfigData
            {
                MonsterKindID = 27,
                ScaleV = 1f,
                PrefabPath = "Monster/Prefab/T3/monster_woniuzhadan",
                HoleOutOffset = new Vector3(0.8f, 2.20f, 0f),
                UIPrefabPath = ""
            });

            MonsterConfigDataMaps.Add(28, new MonsterConfigData
            {
                MonsterKindID = 28,
                ScaleV = 1f,
                PrefabPath = "Monster/Prefab/T3/monster_baoxiang2",
                HoleOutOffset = new Vector3(0.8f, 1.60f, 0f),
                UIPrefabPath = ""
            });

            // Uses the same HoleOutOffset as kinds 28 and 30 (y = 1.60).
            MonsterConfigDataMaps.Add(29, new MonsterConfigData
            {
                MonsterKindID = 29,
                ScaleV = 1f,
                PrefabPath = "Monster/Prefab/T3/monster_baoxiang3",
                HoleOutOffset = new Vector3(0.8f, 1.60f, 0f),
                UIPrefabPath = ""
            });

            MonsterConfigDataMaps.Add(30, new MonsterConfigData
            {
                MonsterKindID = 30,
                ScaleV = 1f,
                PrefabPath = "Monster/Prefab/T3/monster_mifengsiliao",
                HoleOutOffset = new Vector3(0.8f, 1.60f, 0f),
                UIPrefabPath = ""
            });
        }

        /// <summary>
        /// Maps head-image IDs 1 to 20 to resource paths of the form "HeadImage/tx_" plus the ID.
        /// </summary>
        void InitHeadConfig()
        {
            HeadImageConfigDataMaps = new Dictionary<int, string>();

            HeadImageConfigDataMaps.Add(1, "HeadImage/tx_1");

            HeadImageConfigDataMaps.Add(2, "HeadImage/tx_2");

            HeadImageConfigDataMaps.Add(3, "HeadImage/tx_3");

            HeadImageConfigDataMaps.Add(4, "HeadImage/tx_4");

            HeadImageConfigDataMaps.Add(5, "HeadImage/tx_5");

            HeadImageConfigDataMaps.Add(6, "HeadImage/tx_6");

            HeadImageConfigDataMaps.Add(7, "HeadImage/tx_7");

            HeadImageConfigDataMaps.Add(8, "HeadImage/tx_8");

            HeadImageConfigDataMaps.Add(9, "HeadImage/tx_9");

            HeadImageConfigDataMaps.Add(10, "HeadImage/tx_10");

            HeadImageConfigDataMaps.Add(11, "HeadImage/tx_11");

            HeadImageConfigDataMaps.Add(12, "HeadImage/tx_12");

            HeadImageConfigDataMaps.Add(13, "HeadImage/tx_13");

            HeadImageConfigDataMaps.Add(14, "HeadImage/tx_14");

            HeadImageConfigDataMaps.Add(15, "HeadImage/tx_15");

            HeadImageConfigDataMaps.Add(16, "HeadImage/tx_16");

            HeadImageConfigDataMaps.Add(17, "HeadImage/tx_17");

            HeadImageConfigDataMaps.Add(18, "HeadImage/tx_18");

            HeadImageConfigDataMaps.Add(19, "HeadImage/tx_19");

            HeadImageConfigDataMaps.Add(20, "HeadImage/tx_20");
        }

        /// <summary>
        /// Never returns null while the map is filled. An unknown ID, such as 0 or 21, gives the
        /// tx_1 path instead.
        /// </summary>
        public string GetHeadImageResPathByID(int imageHeadID)
        {
            string path = "";

            // On a miss, TryGetValue overwrites the initial "" with null, but path is not returned
            // in that case. On a hit, the value is read again with the indexer, which gives the
            // same string as path.
            if (HeadImageConfigDataMaps.TryGetValue(imageHeadID, out path))
            {
                return HeadImageConfigDataMaps[imageHeadID];
            }

            // Fallback for unknown IDs. It is the same path that ID 1 maps to.
            return "HeadImage/tx_1";
        }

        /// <summary>
        /// Each key equals its entry's ItemID. The item lookups and the VIP entries' ItemIDStr
        /// values depend on this.
        /// </summary>
        void InitItemConfig()
        {
            ItemConfigDataMaps = new Dictionary<string, ItemConfigData>();

            // These two currency IDs must match the strings returned by GetItemScoreCoinID and
            // GetItemGiftCoinID.
            ItemConfigDataMaps.Add("ItemScoreCoin",
                new ItemConfigData
                {
                    ItemID = "ItemScoreCoin",
                    ItemName = "金币",
                    SpriteName = "Item_ScoreCoin"
                });

            ItemConfigDataMaps.Add("ItemGiftCoin",
                new ItemConfigData
                {
                    ItemID = "ItemGiftCoin",
                    ItemName = "礼券",
                    SpriteName = "ty_lq"
                });

            // The VIP item entries ItemVip_0 to ItemVip_5 pair with VIP levels 0 to 5. Their
            // SpriteName values repeat the VIP table's DiamondImageStr values.
            ItemConfigDataMaps.Add("ItemVip_0",
                new ItemConfigData
                {
                    ItemID = "ItemVip_0",
                    ItemName = "普通",
                    SpriteName = ""
                });

            ItemConfigDataMaps.Add("ItemVip_1",
                new ItemConfigData
                {
                    ItemID = "ItemVip_1",
                    ItemName = "绿钻",
                    SpriteName = "zs_1v"
                });

            ItemConfigDataMaps.Add("ItemVip_2",
                new ItemConfigData
                {
                    ItemID = "ItemVip_2",
                    ItemName = "蓝钻",
                    SpriteName = "zs_lan"
                });

            ItemConfigDataMaps.Add("ItemVip_3",
                new ItemConfigData
                {
                    ItemID = "ItemVip_3",
                    ItemName = "紫钻",
                    SpriteName = "zs_zi"
                });

            ItemConfigDataMaps.Add("ItemVip_4",
                new ItemConfigData
                {
                    ItemID = "ItemVip_4",
                    ItemName = "金钻",
                    SpriteName = "zs_huang"
                });

            ItemConfigDataMaps.Add("ItemVip_5",
                new ItemConfigData
                {
                    ItemID = "ItemVip_5",
                    ItemName = "皇冠",
                    SpriteName = "zs_guang"
                });
        }

        #region 特殊物品
        /// <summary>
        /// Returns the same literal key that InitItemConfig uses, so callers can name the currency
        /// without an instance.
        /// </summary>
        public static string GetItemScoreCoinID()
        {
            return "ItemScoreCoin";
        }

        /// <summary>
        /// Returns the key of the second currency entry in ItemConfigDataMaps.
        /// </summary>
        public static string GetItemGiftCoinID()
        {
            return "ItemGiftCoin";
        }
        #endregion

        /// <summary>
        /// Returns null for unknown IDs. Keys are matched with the default string comparer, so case
        /// counts: "itemscorecoin" does not find the entry. A null idStr makes TryGetValue throw
        /// ArgumentNullException.
        /// </summary>
        public ItemConfigData GetItemConfigDataByID(string idStr)
        {
            ItemConfigData config = null;

            // Like the VIP lookup, this reads the map of the shared instance.
            if (Singleton<GlobalConfigDataManager>.Instance.ItemConfigDataMaps.TryGetValue(idStr, out config))
            {
                return config;
            }

            return null;
        }

        void InitGameChatConfig()
        {
            // Builds 13 entries with IDs 1 to 13 inclusive. The loop starts at 1, so key 0 has no
            // entry.
            GameChatExpressConfigDataMaps = new Dictionary<int, GameChatExpressConfigData>();

            for (int i = 1; i <= 13; ++i)
            {
                // The ID is put into the sprite name; i = 7 gives "bq_7@2x".
                GameChatExpressConfigDataMaps.Add(i,
                    new GameChatExpressConfigData
                    {
                        ID = i,
                        SpriteStr = string.Format("bq_{0}@2x", i)
                    });
            }
        }

        /// <summary>
        /// Four charm items are registered, each with a sprite name and an effect resource path.
        /// </summary>
        void InitGameCharmItemConfig()
        {
            GameCharmItemConfigDataMaps = new Dictionary<int, GameCharmItemConfigData>();

            // ItemID repeats the dictionary key. Each key and ItemID must be kept the same by
            // hand, since nothing here checks them.
            GameCharmItemConfigDataMaps.Add(1,
                new GameCharmItemConfigData
                {
                    ItemID = 1,
                    SpriteStr = "grxx_ml_xh@2x",
                    FXStr = "UI/GameCharm/CharmItemFX/Anim_Hua"
                });

            GameCharmItemConfigDataMaps.Add(2,
                new GameCharmItemConfigData
                {
                    ItemID = 2,
                    SpriteStr = "grxx_ml_pj@2x",
                    FXStr = "UI/GameCharm/CharmItemFX/Anim_Pijiu"
                });

            GameCharmItemConfigDataMaps.Add(5,
                new GameCharmItemConfigData
                {
                    ItemID = 5,
                    SpriteStr = "grxx_ml_jd@2x",
                    FXStr = "UI/GameCharm/CharmItemFX/Anim_Jidan"
                });

            GameCharmItemConfigDataMaps.Add(8,
                new GameCharmItemConfigData
                {
                    ItemID = 8,
                    SpriteStr = "grxx_ml_fd@2x",
                    FXStr = "UI/GameCharm/CharmItemFX/Anim_Zhadan"
                });
        }
    }
}
