/*
 * Turns configuration IDs into views and sprites. Hammer, monster and monster-UI prefabs come from
 * the recyclable-pool view factory, using paths from the global config. Item and VIP sprites come
 * from one sprite atlas, loaded when the singleton is first created. Scene backgrounds are
 * switched by toggling objects on the background manager. A lookup falls back to a default path, a
 * default kind, an empty string or null when the config has no entry.
 */
using UnityEngine;
using SysaRix.EG_Unity;
using SysaRix.EG_Debuger;
using ElmeTia.ConfigData;
namespace ElmeTia.ClientServices
{
    /// <summary>
    /// 只负责获取View的机制（比如必要的从资源管理器加载预制）
    /// 不同的GameView类型，不同的加载方式由ViewFactory实现
    /// </summary>
    public class ViewFactoryHelpManager : SysaRix.Singleton<ViewFactoryHelpManager>
    {
        UnityEngine.U2D.SpriteAtlas ItemBasicSA;

        protected override void InitSingleton()
        {
            // Runs once, on the first access to Instance, and every later item sprite lookup uses
            // this atlas.
            ItemBasicSA = ResourceManager.LoadAsset<UnityEngine.U2D.SpriteAtlas>("Item/Item_SpriteAtlas");
            if (null == ItemBasicSA)
            {
                DebugHelper.LogError("load fail: Item/Item_SpriteAtlas");
            }
        }

        public GameObject GetHammerInstanceView(int hammerKindID)
        {
            HammerConfigData hammerConfigData = null;
            GameObject go = null;
            if (GlobalConfigDataManager.Instance.HammerConfigDataMaps.TryGetValue(hammerKindID, out hammerConfigData))
            {
                go = SysaRix.EG_Unity.RecyclablePool.ViewFactory.InstanceView(hammerConfigData.PrefabPath, GlobalConfigDataManager.Instance.DefaultHammerPrefabPath);
            }
            else
            {
                // An unknown kind ID gets the default hammer prefab path for both path arguments,
                // plus a warning.
                go = SysaRix.EG_Unity.RecyclablePool.ViewFactory.InstanceView(GlobalConfigDataManager.Instance.DefaultHammerPrefabPath, GlobalConfigDataManager.Instance.DefaultHammerPrefabPath);
                DebugHelper.LogWarning("can't find hammerConfigData, KindID: {0}", hammerKindID);
            }

            return go;
        }

        public GameObject GetMonsterInstanceView(int monsterKindID)
        {

            // An unknown kind ID is swapped for the configured default kind before the lookup
            // below, so the returned view carries that default monster's config and scale.
            if (!GlobalConfigDataManager.Instance.MonsterConfigDataMaps.ContainsKey(monsterKindID))
            {
                DebugHelper.LogWarning("can't find monsterConfigData, KindID: {0}", monsterKindID);
                monsterKindID = GlobalConfigDataManager.Instance.DefaultMonsterKindID;
            }

            MonsterConfigData monsterConfigData = null;
            GlobalConfigDataManager.Instance.MonsterConfigDataMaps.TryGetValue(monsterKindID, out monsterConfigData);

            GameObject go = SysaRix.EG_Unity.RecyclablePool.ViewFactory.InstanceView(monsterConfigData.PrefabPath, GlobalConfigDataManager.Instance.DefaultMonsterPrefabPath);
            go.GetComponent<VMonster>().MonsterConfigData = monsterConfigData;
            go.GetComponent<VMonster>().ScaleV = monsterConfigData.ScaleV;

            return go;
        }

        public GameObject GetUIMonsterInstanceView(int monsterKindID)
        {
            MonsterConfigData monsterConfigData = null;
            GameObject ui = null;
            // Returns null when the kind is unknown or its config has an empty UI prefab path, so
            // callers must handle a missing UI view.
            if (GlobalConfigDataManager.Instance.MonsterConfigDataMaps.TryGetValue(monsterKindID, out monsterConfigData))
            {
                if (!string.IsNullOrEmpty(monsterConfigData.UIPrefabPath))
                {
                    ui = SysaRix.EG_Unity.RecyclablePool.ViewFactory.InstanceView(monsterConfigData.UIPrefabPath, monsterConfigData.UIPrefabPath);
                }
            }

            return ui;
        }

        public string GetItemName(string itemIDStr)
        {
            ItemConfigData itemConfigData = GlobalConfigDataManager.Instance.GetItemConfigDataByID(itemIDStr);
            if (null != itemConfigData)
            {
                return itemConfigData.ItemName;
            }
            // An unknown item ID gives an empty string, not null.
            return "";
        }

        public Sprite GetItemSprite(string itemIDStr)
        {
            ItemConfigData itemConfigData = GlobalConfigDataManager.Instance.GetItemConfigDataByID(itemIDStr);
            if (null != itemConfigData)
            {
                // The config holds only a sprite name, which is resolved against the shared item
                // atlas.
                return ItemBasicSA.GetSprite(itemConfigData.SpriteName);
            }
            return null;
        }

        /// <summary>
        /// 根据VIP等级获取图片
        /// </summary>
        /// <param name="vipLv"></param>
        /// <returns></returns>
        public Sprite GetVIPSpriteByLv(int vipLv)
        {
            // A VIP level maps to an item ID, and that item's atlas sprite is returned; the result
            // is null if either config lookup finds nothing.
            VIPConfigData vipConfigData = GlobalConfigDataManager.Instance.GetVIPConfigDataByID(vipLv);
            if (null != vipConfigData)
            {
                return ViewFactoryHelpManager.Instance.GetItemSprite(vipConfigData.ItemIDStr);
            }
            return null;
        }

        public void ShowSceneBG(string sceneBGStr)
        {
            // Returns early, hiding nothing, when no background manager exists.
            if (null == BGManager.Instance)
                return;

            // All five backgrounds are hidden first, so at most one is active afterwards; a name
            // that matches no branch leaves every background hidden.
            DisShowAllBG();

            if ("SceneBG_Login" == sceneBGStr)
            {
                BGManager.Instance.LoginBG.gameObject.SetActive(true);
            }
            else if ("SceneBG_Home" == sceneBGStr)
            {
                BGManager.Instance.HomeBG.gameObject.SetActive(true);
            }
            else if ("SceneBG_ClimbTowerLevels" == sceneBGStr)
            {
                BGManager.Instance.ClimbLevelsBG.gameObject.SetActive(true);
            }
            else if ("SceneBG_GameMapBasic" == sceneBGStr)
            {
                BGManager.Instance.GameMap.gameObject.SetActive(true);
            }
            else if ("SceneBG_FarmGameMap" == sceneBGStr)
            {
                BGManager.Instance.FarmGameMap.gameObject.SetActive(true);
            }
        }

        void DisShowAllBG()
        {
            BGManager.Instance.LoginBG.gameObject.SetActive(false);
            BGManager.Instance.ClimbLevelsBG.gameObject.SetActive(false);
            BGManager.Instance.GameMap.gameObject.SetActive(false);
            BGManager.Instance.HomeBG.gameObject.SetActive(false);
            BGManager.Instance.FarmGameMap.gameObject.SetActive(false);
        }
    }

}
