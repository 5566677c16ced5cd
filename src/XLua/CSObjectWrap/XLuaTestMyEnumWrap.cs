/*
 * Makes XLuaTest.MyEnum usable from Lua. Registration publishes E1, E2 and a __CastFrom converter
 * on a class table with no instance members. __CastFrom turns a number, or one of those two names,
 * into a pushed MyEnum value and raises a Lua error for anything else.
 */
using System;
using UnityEngine;
using XLua;
using XLua.LuaDLL;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class XLuaTestMyEnumWrap
    {
	    public static void __Register(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(XLuaTest.MyEnum), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(XLuaTest.MyEnum), L, translator, null, null, null, null, null);
			// 3 counts E1, E2 and __CastFrom.
			Utils.BeginClassRegister(typeof(XLuaTest.MyEnum), L, null, 3, 0, 0);

				Utils.RegisterObject(L, translator, -4, "E1", XLuaTest.MyEnum.E1);
				Utils.RegisterObject(L, translator, -4, "E2", XLuaTest.MyEnum.E2);
		        Utils.RegisterFunc(L, -4, "__CastFrom", XLuaTestMyEnumWrap.__CastFrom);
			Utils.EndClassRegister(typeof(XLuaTest.MyEnum), L, translator);
        }
		
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int __CastFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    LuaTypes lua_type = LuaDLL.Lua.lua_type(L, 1);
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
			    // The cast accepts any integer, not just the values of E1 and E2.
			    translator.PushXLuaTestMyEnum(L, (XLuaTest.MyEnum)LuaDLL.Lua.xlua_tointeger(L, 1));
			}
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "E1"))
                {
                    translator.PushXLuaTestMyEnum(L, XLuaTest.MyEnum.E1);
                }
                else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "E2"))
                {
                    translator.PushXLuaTestMyEnum(L, XLuaTest.MyEnum.E2);
                }
                else
                {
                    // String matching covers only the two registered names; any other string fails
                    // here rather than falling back to a member.
                    return LuaDLL.Lua.luaL_error(L, "invalid string for XLuaTest.MyEnum!");
                }
            }
            else
            {
                return LuaDLL.Lua.luaL_error(L, "invalid lua type for XLuaTest.MyEnum! Expect number or string, got + " + lua_type);
            }
            
            return 1;
        }
		
		
    }
}
