/*
 * Exposes the enum DG.Tweening.AxisConstraint to Lua. __Register builds a class table holding each
 * named value plus a __CastFrom function, and __CastFrom turns a Lua number or string into that
 * enum value. Instances get no methods, fields or indexers of their own, because the object
 * registration passes zero counts and null callbacks.
 */
using System;
using UnityEngine;
using XLua;
using XLua.LuaDLL;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class DGTweeningAxisConstraintWrap
    {
	    public static void __Register(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(DG.Tweening.AxisConstraint), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(DG.Tweening.AxisConstraint), L, translator, null, null, null, null, null);
			// The count 6 matches the entries registered before EndClassRegister: five enum values
			// and __CastFrom.
			Utils.BeginClassRegister(typeof(DG.Tweening.AxisConstraint), L, null, 6, 0, 0);

				Utils.RegisterObject(L, translator, -4, "None", DG.Tweening.AxisConstraint.None);
				Utils.RegisterObject(L, translator, -4, "X", DG.Tweening.AxisConstraint.X);
				Utils.RegisterObject(L, translator, -4, "Y", DG.Tweening.AxisConstraint.Y);
				Utils.RegisterObject(L, translator, -4, "Z", DG.Tweening.AxisConstraint.Z);
				Utils.RegisterObject(L, translator, -4, "W", DG.Tweening.AxisConstraint.W);
		        Utils.RegisterFunc(L, -4, "__CastFrom", DGTweeningAxisConstraintWrap.__CastFrom);
			Utils.EndClassRegister(typeof(DG.Tweening.AxisConstraint), L, translator);
        }
		
		/// <summary>
		/// Lets the native Lua runtime call this as a lua_CSFunction. Argument 1 is the value to
		/// convert, and the return value is the number of results pushed.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int __CastFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    LuaTypes lua_type = LuaDLL.Lua.lua_type(L, 1);
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
			    // A number is cast straight to the enum with no range check, so 7, for example,
			    // still yields an AxisConstraint value even if no named member has it.
			    translator.PushDGTweeningAxisConstraint(L, (DG.Tweening.AxisConstraint)LuaDLL.Lua.xlua_tointeger(L, 1));
			}
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                // Names are tried in turn and the first equal one is pushed; any other string
                // raises a Lua error.
                if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "None"))
                {
                    translator.PushDGTweeningAxisConstraint(L, DG.Tweening.AxisConstraint.None);
                }
                else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "X"))
                {
                    translator.PushDGTweeningAxisConstraint(L, DG.Tweening.AxisConstraint.X);
                }
                else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "Y"))
                {
                    translator.PushDGTweeningAxisConstraint(L, DG.Tweening.AxisConstraint.Y);
                }
                else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "Z"))
                {
                    translator.PushDGTweeningAxisConstraint(L, DG.Tweening.AxisConstraint.Z);
                }
                else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "W"))
                {
                    translator.PushDGTweeningAxisConstraint(L, DG.Tweening.AxisConstraint.W);
                }
                else
                {
                    return LuaDLL.Lua.luaL_error(L, "invalid string for DG.Tweening.AxisConstraint!");
                }
            }
            else
            {
                return LuaDLL.Lua.luaL_error(L, "invalid lua type for DG.Tweening.AxisConstraint! Expect number or string, got + " + lua_type);
            }
            
            return 1;
        }
		
		
    }
}
