
/*
 * Holds one VIP level's ID and its image and item ID strings.
 */
namespace ElmeTia.ConfigData
{
    // vip;
    public class VIPConfigData
    {
        public int LvID;
        public string DiamondImageStr;
        public string ItemIDStr;
    }
}
