/*
 * Plain data row linking a hammer kind to image and prefab paths.
 */
namespace ElmeTia.ConfigData
{
    public class HammerConfigData
    {
        public int HammerKindID;
        public string ImagePath;
        public string PrefabPath;
    }
}
