/*
 * Declares FuncModule, a BusinessModule subclass with one public method, GetBenefits, whose body
 * takes no action when called.
 */
using SysaRix.Codec;
using SysaRix.EG_Unity;
using SysaRix.EG_Unity.UI;
using ElmeTia.ClientServices;
using ElmeTia.ConfigData;
using ElmeTia.GlobalUI;
using ElmeTia.UI;
using UnityEngine;
using UnityEngine.U2D;
using SysaRix;
using SysaRix.EG_Debuger;
using gameServer.item.c2s;
using gameServer.item.s2c;
using ElmeTia.Utils;
using UnityEngine.Events;

namespace ElmeTia.Module
{
    // 功能模块
    public class FuncModule : BusinessModule
    {
        public void GetBenefits()
        {
        }
    }
}
