// Stand-in for the xLua runtime: a Lua environment with custom loaders, handing on to NLua
// (real Lua 5.4). Only what XLuaManager uses.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace XLua
{
    public class LuaException : Exception
    {
        public LuaException(string msg) : base(msg) { }
    }

    public class LuaTable
    {
        internal readonly NLua.LuaTable m_table;
        internal LuaTable(NLua.LuaTable t) { m_table = t; }
        public T Get<T>(string key)
        {
            object v = m_table[key];
            if (v == null) return default(T);
            if (v is NLua.LuaTable t && typeof(T) == typeof(LuaTable)) return (T)(object)new LuaTable(t);
            if (v is T typed) return typed;
            return (T)Convert.ChangeType(v, typeof(T));
        }
        public void Set<TKey, TValue>(TKey key, TValue value) { m_table[key] = value; }
    }

    public class LuaEnv : IDisposable
    {
        /// <summary>Finds a module's source by its dotted name; null when this loader has none.</summary>
        public delegate byte[] CustomLoader(ref string filepath);

        private NLua.Lua m_lua;
        private readonly List<CustomLoader> m_loaders = new List<CustomLoader>();

        public LuaEnv()
        {
            m_lua = new NLua.Lua();
            m_lua.State.Encoding = Encoding.UTF8;
            m_lua.LoadCLRPackage();
            // Types are found among the program's own assemblies (its load context) only.
            System.Reflection.FieldInfo list = typeof(NLua.ObjectTranslator).GetField("assemblies", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            NLua.ObjectTranslator translator = (NLua.ObjectTranslator)typeof(NLua.Lua).GetProperty("Translator", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance)?.GetValue(m_lua);
            if (list != null && translator != null) list.SetValue(translator, ProgramAssemblies());
            m_lua["__xlua_env"] = this;
            // Modules are looked up through the loaders added with AddLoader, before Lua's own.
            m_lua.DoString(@"
local env = __xlua_env
__xlua_env = nil
-- CS.Namespace.Type reaches the program's C# types, as in xLua.
local function ns(prefix)
    return setmetatable({}, { __index = function(t, k)
        local full = prefix and (prefix .. '.' .. k) or k
        local v = env:HasType(full) and luanet.import_type(full) or ns(full)
        rawset(t, k, v)
        return v
    end })
end
CS = ns(nil)
table.insert(package.searchers, 2, function(name)
    local src = env:LoadModule(name)
    if src == nil then return '\n\tno custom loader for ' .. name end
    local fn, err = load(src, '@' .. name)
    if fn == nil then error(err, 0) end
    return fn
end)");
        }

        public LuaTable Global { get { return new LuaTable((NLua.LuaTable)m_lua["_G"]); } }

        public void AddLoader(CustomLoader loader) { m_loaders.Add(loader); }

        /// <summary>Called from Lua: whether the program (its own load context) has a type of that full name.</summary>
        public bool HasType(string fullName)
        {
            foreach (var a in ProgramAssemblies()) if (a.GetType(fullName) != null) return true;
            return false;
        }

        private static List<System.Reflection.Assembly> ProgramAssemblies()
        {
            return System.Runtime.Loader.AssemblyLoadContext.GetLoadContext(typeof(LuaEnv).Assembly).Assemblies.ToList();
        }

        /// <summary>Called from Lua's searcher: the source and path a loader finds for a module.</summary>
        public string LoadModule(string name)
        {
            foreach (CustomLoader loader in m_loaders)
            {
                string path = name;
                byte[] bytes = loader(ref path);
                if (bytes != null) return Encoding.UTF8.GetString(bytes);
            }
            return null;
        }

        public object[] DoString(string chunk, string chunkName = "chunk", LuaTable env = null)
        {
            if (m_lua == null) throw new LuaException("LuaEnv disposed");
            try { return m_lua.DoString(chunk, chunkName); }
            catch (NLua.Exceptions.LuaException e) { throw new LuaException(e.Message); }
        }

        public object[] DoString(byte[] chunk, string chunkName = "chunk", LuaTable env = null)
        {
            return DoString(Encoding.UTF8.GetString(chunk), chunkName, env);
        }

        /// <summary>Runs a garbage-collection step, as xLua does each frame.</summary>
        public void Tick() { m_lua?.DoString("collectgarbage('step')"); }
        public void FullGc() { m_lua?.DoString("collectgarbage('collect')"); }

        public void Dispose()
        {
            m_lua?.Dispose();
            m_lua = null;
        }
    }
}
