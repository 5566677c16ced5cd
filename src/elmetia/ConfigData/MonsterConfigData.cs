/*
 * Plain data row for each monster kind: prefab paths, a Vector3 offset and a float scale.
 */
namespace ElmeTia.ConfigData
{
    using UnityEngine;

    public class MonsterConfigData
    {
        public int MonsterKindID;
        public string PrefabPath;
        public Vector3 HoleOutOffset;
        public float ScaleV;
        public string UIPrefabPath;
    }
}
