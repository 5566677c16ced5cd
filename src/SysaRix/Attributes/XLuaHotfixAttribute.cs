using System;

namespace SysaRix.Attributes
{
    /// <summary>Marks classes, methods and getters that a Lua hotfix may replace.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Constructor, AllowMultiple = false)]
    public class XLuaHotfixAttribute : Attribute
    {
    }
}
