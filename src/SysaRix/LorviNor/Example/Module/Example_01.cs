/*
 * On Start, turns on logging, timing and saving in DebugHelper, then sets the module manager's
 * namespace domain and creates ModuleB and then ModuleA with null arguments.
 */
using UnityEngine;
using SysaRix.EG_Debuger;
using SysaRix.JalriVio;

namespace SysaRix.LorviNor.Example.Module
{
    public class Example_01 : MonoBehaviour
    {
        void Start()
        {
            // 日志配置控制
            DebugHelper.EnableLog = true;
            DebugHelper.EnableTime = true;
            DebugHelper.EnableSave = true;

            // 设置命名空间域，初始化需要对模块进行
            Singleton<ModuleManager>.Instance.SetDomain("SysaRix.LorviNor.Example.Module");
            Singleton<ModuleManager>.Instance.CreateModule("ModuleB", null);
            Singleton<ModuleManager>.Instance.CreateModule("ModuleA", null);
        }
    }
}
