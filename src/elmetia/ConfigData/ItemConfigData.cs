/*
 * Plain item data row; unlike the other config rows, its ID is a string.
 */
namespace ElmeTia.ConfigData
{
    public class ItemConfigData
    {
        public string ItemID;
        public string ItemName;
        public string SpriteAtlasStr;
        public string SpriteName;
    }
}
