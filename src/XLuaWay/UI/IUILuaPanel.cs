namespace XLuaWay.UI
{
    /// <summary>A panel run by a Lua script: InitLua names the script and the layer, loading it when asked.</summary>
    public interface IUILuaPanel
    {
        void InitLua(bool isNeedLoad, string preFullPath, string luaName, int layer);
    }
}
