/*
 * Creates business modules by reflection from a class name with a domain prefix and keeps them in
 * a map keyed by that name. Show calls and string messages are forwarded to the stored modules. A
 * message is dispatched to the instance method whose name equals the message string, with
 * HandleCommonMessage as the fallback.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using SysaRix.EG_Debuger;

namespace SysaRix
{
	public class BusinessModule : ModuleBase
	{
		private string m_ModuleName;
		public string ModuleName
		{
			get
			{
				if (string.IsNullOrEmpty(m_ModuleName))
				{
					// Falls back to the runtime class name, which is also the key GetModule<T>
					// looks up.
					m_ModuleName = this.GetType().Name;
				}
				return m_ModuleName;
			}
		}
		
		public virtual void Init(object arg = null)
		{
			DebugHelper.Log("Init, arg: {0}", arg);
		}
		
		public override void Release()
		{
			DebugHelper.Log("Release");
		}
		
		public virtual void Show(object arg)
		{
			DebugHelper.Log("Show, arg: {0}", arg);
		}

        internal void HandleMessage(string msg, params object[] args)
        {
            DebugHelper.Log("Message Handle {0}", msg);
            // Finds a public or non-public instance method named exactly msg; args become its
            // parameters, so their count and types must fit that method.
            MethodInfo l_MI = this.GetType().GetMethod(msg, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            if (null != l_MI)
            {
                l_MI.Invoke(this, BindingFlags.NonPublic | BindingFlags.Public, null, args, null);
            }
            else
            {
                // Reached when the module declares no method with that name; subclasses override
                // HandleCommonMessage to handle such messages.
                HandleCommonMessage(msg, args);
            }
        }

        protected virtual void HandleCommonMessage(string msg, params object[] args)
        {
            DebugHelper.Log("Common Message Handle {0}", msg);
        }
	}


	public abstract class ModuleBase
	{
		public virtual void Release()
		{

		}
	}

	public class ModuleManager : Singleton<ModuleManager>
	{
		private Dictionary<string, BusinessModule> m_ModulesMap = new Dictionary<string, BusinessModule>();

		/// <summary>
		/// Namespace prefix for the type lookup in CreateModule; if it is left unset, the lookup
		/// name is a leading dot followed by the module name.
		/// </summary>
		private string m_Domain;
		
		public void SetDomain(string domain = "")
		{
			m_Domain = domain;
		}

		public BusinessModule CreateModule(string moduleName, object args = null)
		{
			DebugHelper.Log("Create BusinessModule : {0}", moduleName);

			if (IsHasModule(moduleName))
			{
				DebugHelper.LogError("BusinessModule 不能被创建多次 : {0}", moduleName);
				return null;
			}

			BusinessModule l_Module = null;
			// A name that is not assembly-qualified is searched only in the calling assembly and
			// the core library. A type that is not found, or does not derive from BusinessModule,
			// ends in null and the error below.
			Type l_Type = Type.GetType(m_Domain + "." + moduleName);
			if (l_Type != null)
			{
				l_Module = Activator.CreateInstance(l_Type) as BusinessModule;
			}
			if (l_Module == null)
			{
				DebugHelper.LogError("BusinessModule create fail : {0}", moduleName);
				return null;
			}

			// The module is registered before Init runs, so code inside Init can already reach it
			// through GetModule.
			m_ModulesMap.Add(moduleName, l_Module);
			l_Module.Init(args);

			return l_Module;
		}

		public bool IsHasModule(string moduleName)
		{
			return m_ModulesMap.ContainsKey(moduleName);
		}

		public BusinessModule GetModule(string moduleName) 
		{
			if (IsHasModule(moduleName) == false)
				return null;
			return m_ModulesMap[moduleName];
		}

		/// <summary>
		/// Looks up by the class name of T, so it finds only modules created under exactly that
		/// name.
		/// </summary>
		public T GetModule<T>() where T : BusinessModule
		{
			return this.GetModule(typeof(T).Name) as T;
		}
		
		public void ReleaseAll() 
		{
			foreach (KeyValuePair<string, BusinessModule> kv in m_ModulesMap)
			{
				kv.Value.Release();
			}
			m_ModulesMap.Clear();

			DebugHelper.Log("释放所有业务Module");
		}
		
		public void SendMessage(string moduleName, string msg, params object[] args)
		{
			if (IsHasModule(moduleName) == false)
			{
				DebugHelper.LogError("不能在模块未创建时向模块发送消息 :{0}", moduleName);
				return;
			}

			BusinessModule l_Module = GetModule(moduleName);
			l_Module.HandleMessage(msg, args);
		}

		public void ShowModule(string moduleName , object arg = null)
		{
			if (IsHasModule(moduleName) == false)
			{
				DebugHelper.LogError("无法调用Show，模块未创建 :{0}", moduleName);
				return;
			}

			BusinessModule l_Module = GetModule(moduleName);
			l_Module.Show(arg);
		}
		
	}
}
