/*
 * Maps DG.Tweening.LinkBehaviour into Lua in two steps. __Register fills a class table with the
 * seven named values and a __CastFrom converter, and __CastFrom reads stack slot 1 and pushes the
 * matching enum value back through the ObjectTranslator. The object part of the registration is
 * empty, so LinkBehaviour values carry no instance members on the Lua side. In each method, the
 * translator found for L is the one that pushes every value.
 */
using System;
using UnityEngine;
using XLua;
using XLua.LuaDLL;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class DGTweeningLinkBehaviourWrap
    {
	    public static void __Register(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(DG.Tweening.LinkBehaviour), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(DG.Tweening.LinkBehaviour), L, translator, null, null, null, null, null);
			// 8 equals the seven LinkBehaviour names plus __CastFrom, the entries added before
			// EndClassRegister closes the class table.
			Utils.BeginClassRegister(typeof(DG.Tweening.LinkBehaviour), L, null, 8, 0, 0);

				// The Lua-side key is the literal string, so renaming a C# member means changing
				// its key here and in __CastFrom together.
				Utils.RegisterObject(L, translator, -4, "PauseOnDisable", DG.Tweening.LinkBehaviour.PauseOnDisable);
				Utils.RegisterObject(L, translator, -4, "PauseOnDisablePlayOnEnable", DG.Tweening.LinkBehaviour.PauseOnDisablePlayOnEnable);
				Utils.RegisterObject(L, translator, -4, "PauseOnDisableRestartOnEnable", DG.Tweening.LinkBehaviour.PauseOnDisableRestartOnEnable);
				Utils.RegisterObject(L, translator, -4, "PlayOnEnable", DG.Tweening.LinkBehaviour.PlayOnEnable);
				Utils.RegisterObject(L, translator, -4, "RestartOnEnable", DG.Tweening.LinkBehaviour.RestartOnEnable);
				Utils.RegisterObject(L, translator, -4, "KillOnDisable", DG.Tweening.LinkBehaviour.KillOnDisable);
				Utils.RegisterObject(L, translator, -4, "KillOnDestroy", DG.Tweening.LinkBehaviour.KillOnDestroy);
		        Utils.RegisterFunc(L, -4, "__CastFrom", DGTweeningLinkBehaviourWrap.__CastFrom);
			Utils.EndClassRegister(typeof(DG.Tweening.LinkBehaviour), L, translator);
        }
		
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int __CastFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    // Only the type of argument 1 is checked; any extra arguments are ignored.
		    LuaTypes lua_type = LuaDLL.Lua.lua_type(L, 1);
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
			    // Numbers are cast without checking that they name a member, so Lua can obtain a
			    // LinkBehaviour value that matches none of the seven listed.
			    translator.PushDGTweeningLinkBehaviour(L, (DG.Tweening.LinkBehaviour)LuaDLL.Lua.xlua_tointeger(L, 1));
			}
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                // Each name is tested for equality with the whole string, so the prefix that
                // PauseOnDisablePlayOnEnable shares with PauseOnDisable causes no false match.
                if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "PauseOnDisable"))
                {
                    translator.PushDGTweeningLinkBehaviour(L, DG.Tweening.LinkBehaviour.PauseOnDisable);
                }
                else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "PauseOnDisablePlayOnEnable"))
                {
                    translator.PushDGTweeningLinkBehaviour(L, DG.Tweening.LinkBehaviour.PauseOnDisablePlayOnEnable);
                }
                else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "PauseOnDisableRestartOnEnable"))
                {
                    translator.PushDGTweeningLinkBehaviour(L, DG.Tweening.LinkBehaviour.PauseOnDisableRestartOnEnable);
                }
                else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "PlayOnEnable"))
                {
                    translator.PushDGTweeningLinkBehaviour(L, DG.Tweening.LinkBehaviour.PlayOnEnable);
                }
                else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "RestartOnEnable"))
                {
                    translator.PushDGTweeningLinkBehaviour(L, DG.Tweening.LinkBehaviour.RestartOnEnable);
                }
                else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "KillOnDisable"))
                {
                    translator.PushDGTweeningLinkBehaviour(L, DG.Tweening.LinkBehaviour.KillOnDisable);
                }
                else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "KillOnDestroy"))
                {
                    translator.PushDGTweeningLinkBehaviour(L, DG.Tweening.LinkBehaviour.KillOnDestroy);
                }
                else
                {
                    return LuaDLL.Lua.luaL_error(L, "invalid string for DG.Tweening.LinkBehaviour!");
                }
            }
            else
            {
                // Nil, boolean, table and every other type that is neither number nor string end
                // here, with an error naming the Lua type found.
                return LuaDLL.Lua.luaL_error(L, "invalid lua type for DG.Tweening.LinkBehaviour! Expect number or string, got + " + lua_type);
            }
            
            // One result, the pushed enum value, is returned to Lua.
            return 1;
        }
		
		
    }
}
