namespace ElmeTia.GameSystem
{
    /// <summary>The pay ways offered on Android, sent as the order type.</summary>
    public enum EAndroidStoreType
    {
        WX = 0,
        ALI = 1,
    }
}
