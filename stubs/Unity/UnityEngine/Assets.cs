// Stand-in for the Unity engine: assets. A path becomes a prefab built from a view in res/
// where one is written, else a blank placeholder carrying the component the path names.
// Sprites, atlases and clips are blank placeholders named after their path. Asset bundles are
// plain text files: each asset starts with a line "#asset <name>", followed by its text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Builds each prefab once per path and caches it until ResRoot is set, and clones for
    /// Instantiate by first copying the hierarchy and then its serialized fields, through a map
    /// from originals to copies so that references inside the copied hierarchy point at the copy.
    /// Every texture here reports 64 by 64 pixels, whereas Unity gives each image's real size.
    /// </summary>
    public class Texture : Object { public int width { get; set; } = 64; public int height { get; set; } = 64; }
    public class Texture2D : Texture { }
    /// <summary>
    /// The rect is always 64 by 64 at the origin, whereas Unity gives the sprite's real area in its
    /// texture.
    /// </summary>
    public class Sprite : Object { public Texture2D texture { get; } = new Texture2D(); public Rect rect { get { return new Rect(0, 0, 64, 64); } } }
    public class Material : Object { public Color color { get; set; } = Color.white; }
    /// <summary>
    /// Every audio clip reports one second here, whereas Unity gives the clip's real length.
    /// </summary>
    public class AudioClip : Object { public float length { get; set; } = 1f; }
    /// <summary>
    /// As with audio clips, the length is fixed at one second rather than the clip's real length.
    /// </summary>
    public class AnimationClip : Object { public float length { get; set; } = 1f; }
    public class Shader : Object { }
    public class TextAsset : Object
    {
        private readonly byte[] m_bytes;
        public TextAsset() : this("") { }
        public TextAsset(string text) { m_bytes = Encoding.UTF8.GetBytes(text); }
        internal TextAsset(string name, byte[] bytes) { m_name = name; m_bytes = bytes; }
        public string text { get { return Encoding.UTF8.GetString(m_bytes); } }
        public byte[] bytes { get { return m_bytes; } }
    }

    /// <summary>Builds prefabs from paths, and clones objects for Instantiate.</summary>
    public static class Prefabs
    {
        private static string s_resRoot;
        private static Dictionary<string, Type> s_types;
        private static List<KeyValuePair<string, string>> s_map;
        private static readonly Dictionary<string, GameObject> s_cache = new Dictionary<string, GameObject>();

        /// <summary>The res/ folder: ELMETIA_RES, else the first res/ found upward from the working or program folder.</summary>
        public static string ResRoot
        {
            get
            {
                if (s_resRoot != null) return s_resRoot;
                string env = Environment.GetEnvironmentVariable("ELMETIA_RES");
                if (!string.IsNullOrEmpty(env)) return s_resRoot = Path.GetFullPath(env);
                foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                    for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
                        if (Directory.Exists(Path.Combine(d.FullName, "res", "StreamingAssets"))) return s_resRoot = Path.Combine(d.FullName, "res");
                return s_resRoot = Path.GetFullPath("res");
            }
            set { s_resRoot = value; s_map = null; s_cache.Clear(); }
        }

        private static Type FindType(string name)
        {
            if (s_types == null)
            {
                s_types = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
                foreach (Assembly a in Engine.ProgramAssemblies())
                {
                    Type[] types;
                    try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                    foreach (Type t in types)
                        if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericTypeDefinition)
                        {
                            // By its name, or by its full name where two share a name.
                            if (!s_types.ContainsKey(t.Name)) s_types[t.Name] = t;
                            s_types[t.FullName] = t;
                        }
                }
            }
            return name != null && s_types.TryGetValue(name, out Type found) ? found : null;
        }

        /// <summary>Component type a path names: the map in res/Prefabs.map, else its last segment, less a "_Suffix".</summary>
        internal static Type TypeForPath(string path)
        {
            if (s_map == null)
            {
                s_map = new List<KeyValuePair<string, string>>();
                string file = Path.Combine(ResRoot, "Prefabs.map");
                if (File.Exists(file))
                    foreach (string line in File.ReadAllLines(file))
                    {
                        string l = line.Trim();
                        if (l.Length == 0 || l.StartsWith("#")) continue;
                        string[] kv = l.Split(',');
                        s_map.Add(new KeyValuePair<string, string>(kv[0].Trim(), kv[1].Trim()));
                    }
            }
            foreach (var kv in s_map) if (!kv.Key.Contains('#') && path.StartsWith(kv.Key, StringComparison.OrdinalIgnoreCase)) return FindType(kv.Value.Split('+')[0]);
            string last = Path.GetFileNameWithoutExtension(path.Replace('\\', '/').Split('/').Last());
            Type t = FindType(last);
            if (t == null && last.Contains('_')) t = FindType(last.Substring(0, last.IndexOf('_')));
            return t;
        }

        /// <summary>The prefab for a path, built once and kept.</summary>
        public static GameObject Load(string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            if (s_cache.TryGetValue(path, out GameObject go) && go != null) return go;
            string view = Path.Combine(ResRoot, "Views", path + ".json");
            // A path with neither a view nor a known component still yields an empty object, so
            // Resources.Load never gives null for a nonempty path here (a bad view throws
            // instead), whereas Unity returns null when nothing exists at the path.
            go = File.Exists(view) ? BuildView(JsonDocument.Parse(File.ReadAllText(view)).RootElement, null, path) : Build(path, TypeForPath(path));
            s_cache[path] = go;
            return go;
        }

        private static GameObject Build(string path, Type t)
        {
            string name = Path.GetFileNameWithoutExtension(path.Split('/').Last());
            GameObject go = new GameObject(name, true);
            if (t != null && !typeof(Transform).IsAssignableFrom(t)) Fill(go.AddComponent(t), 0);
            // The map may name more components after a '+' (a collider, say).
            foreach (var kv in s_map)
                if (!kv.Key.Contains('#') && path.StartsWith(kv.Key, StringComparison.OrdinalIgnoreCase))
                {
                    foreach (string extra in kv.Value.Split('+').Skip(1))
                    {
                        // "Name:Type" is a child carrying that component; "Type" is one more on the object.
                        string[] part = extra.Split(':');
                        GameObject target = go;
                        if (part.Length == 2)
                        {
                            target = new GameObject(part[0], true) { m_isAsset = false };
                            target.transform.m_parent = go.transform;
                            go.transform.m_children.Add(target.transform);
                        }
                        Fill(target.AddComponent(FindType(part.Last())), 0);
                    }
                    break;
                }
            return go;
        }

        // A view: { "component": "Type", "also": [ "Type" ], "name": "..", "active": true, "fields": { "f": value }, "children": [ view, ... ] }
        private static GameObject BuildView(JsonElement e, Transform parent, string path)
        {
            string name = e.TryGetProperty("name", out JsonElement n) ? n.GetString() : Path.GetFileNameWithoutExtension(path.Split('/').Last());
            GameObject go = new GameObject(name, true);
            if (parent != null) { go.m_isAsset = false; go.transform.m_parent = parent; parent.m_children.Add(go.transform); }
            if (e.TryGetProperty("children", out JsonElement kids))
                foreach (JsonElement k in kids.EnumerateArray()) BuildView(k, go.transform, path);
            Component c = null;
            if (e.TryGetProperty("component", out JsonElement ct)) c = go.AddComponent(FindType(ct.GetString()) ?? throw new Exception("view " + path + ": no component " + ct.GetString()));
            // More components on the same object: "also": [ "Type", ... ] (filled blank).
            if (e.TryGetProperty("also", out JsonElement also))
                foreach (JsonElement a in also.EnumerateArray()) Fill(go.AddComponent(FindType(a.GetString()) ?? throw new Exception("view " + path + ": no component " + a.GetString())), 1);
            HashSet<string> given = new HashSet<string>();
            if (c != null && e.TryGetProperty("fields", out JsonElement fields))
                foreach (JsonProperty p in fields.EnumerateObject())
                {
                    FieldInfo f = AllFields(c.GetType()).FirstOrDefault(x => x.Name == p.Name);
                    if (f == null) throw new Exception("view " + path + ": no field " + p.Name);
                    f.SetValue(c, p.Value.ValueKind == JsonValueKind.Null ? null : ViewValue(p.Value, f.FieldType, go));
                    given.Add(p.Name);
                }
            if (c != null) Fill(c, 0, false, given);
            if (e.TryGetProperty("active", out JsonElement act) && !act.GetBoolean()) go.m_activeSelf = false;
            return go;
        }

        private static object ViewValue(JsonElement v, Type t, GameObject go)
        {
            if (t == typeof(GameObject)) { Transform c = FindFrom(go.transform, v.GetString()); return c?.gameObject; }
            if (typeof(Component).IsAssignableFrom(t)) { Transform c = FindFrom(go.transform, v.GetString()); return c?.gameObject.GetComponent(t); }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(t);
                foreach (JsonElement x in v.EnumerateArray()) list.Add(ViewValue(x, t.GetGenericArguments()[0], go));
                return list;
            }
            if (t.IsArray)
            {
                JsonElement[] xs = v.EnumerateArray().ToArray();
                Array arr = Array.CreateInstance(t.GetElementType(), xs.Length);
                for (int i = 0; i < xs.Length; i++) arr.SetValue(ViewValue(xs[i], t.GetElementType(), go), i);
                return arr;
            }
            if (t == typeof(Sprite)) { Sprite s = new Sprite(); s.name = v.GetString(); return s; }
            // A plain serializable object: its fields from the JSON object's members.
            if (v.ValueKind == JsonValueKind.Object && t.IsClass && t != typeof(string))
            {
                object o = Activator.CreateInstance(t);
                foreach (JsonProperty p in v.EnumerateObject())
                {
                    FieldInfo f = t.GetField(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) ?? throw new Exception("no field " + p.Name + " in " + t.Name);
                    f.SetValue(o, ViewValue(p.Value, f.FieldType, go));
                }
                return o;
            }
            if (t.IsEnum) return v.ValueKind == JsonValueKind.String ? Enum.Parse(t, v.GetString()) : Enum.ToObject(t, v.GetInt64());
            return JsonSerializer.Deserialize(v.GetRawText(), t);
        }

        /// <summary>An object of a view by its path from another; each leading "../" steps up to the parent (a sibling built before it).</summary>
        private static Transform FindFrom(Transform from, string path)
        {
            for (; path.StartsWith("../") && from != null; path = path.Substring(3)) from = from.parent;
            return from?.Find(path);
        }

        internal static IEnumerable<FieldInfo> AllFields(Type t)
        {
            for (Type cur = t; cur != null && cur != typeof(Object); cur = cur.BaseType)
                foreach (FieldInfo f in cur.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        internal static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsNotSerialized) return false;
            return f.IsPublic || f.GetCustomAttribute<SerializeField>() != null;
        }

        /// <summary>The wiring a scene object would hold: each null serialized component field gets a blank child.</summary>
        public static void Wire(Component c) { Fill(c, 0, true); }

        /// <summary>Fills each null serialized field of a component type with a blank child named after the field.</summary>
        private static void Fill(Component c, int depth, bool scene = false, HashSet<string> given = null)
        {
            // Unity leaves an unassigned serialized reference null, but here null component,
            // GameObject, sprite and clip fields get blank children or placeholders, up to three
            // levels of nesting.
            if (depth > 3) return;
            foreach (FieldInfo f in AllFields(c.GetType()))
            {
                if (!IsSerialized(f) || f.DeclaringType.Assembly == typeof(Object).Assembly && f.Name.StartsWith("m_")) continue;
                if (given != null && given.Contains(f.Name)) continue;
                Type ft = f.FieldType;
                // Missing art: a blank placeholder named after the field.
                if ((ft == typeof(Sprite) || ft == typeof(AudioClip)) && f.GetValue(c) == null)
                {
                    Object art = (Object)Activator.CreateInstance(ft);
                    art.name = f.Name;
                    f.SetValue(c, art);
                    continue;
                }
                if (f.GetValue(c) == null && ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) { f.SetValue(c, Activator.CreateInstance(ft)); continue; }
                if (f.GetValue(c) == null && ft.IsArray) { f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0)); continue; }
                bool isGo = ft == typeof(GameObject);
                if (!isGo && (!typeof(Component).IsAssignableFrom(ft) || ft.IsAbstract)) continue;
                if (f.GetValue(c) is Object existing && existing != null) continue;
                GameObject child;
                if (scene) { child = new GameObject(f.Name); child.transform.SetParent(c.transform, false); }
                else
                {
                    child = new GameObject(f.Name, true);
                    child.transform.m_parent = c.transform;
                    c.transform.m_children.Add(child.transform);
                    child.m_isAsset = false;
                }
                if (isGo)
                {
                    // An item template (a GameObject field the map names as "Type#field,Component")
                    // carries that component and starts hidden.
                    TypeForPath("");
                    string key = c.GetType().Name + "#" + f.Name;
                    bool template = false;
                    foreach (var kv in s_map)
                        if (kv.Key == key)
                        {
                            template = true;
                            if (kv.Value.StartsWith(">"))
                            {
                                // The template is the prefab of that path (a view), hidden.
                                c.transform.m_children.Remove(child.transform);
                                child = (GameObject)Clone(Load(kv.Value.Substring(1)), c.transform);
                                child.name = f.Name;
                                child.m_isAsset = false;
                            }
                            else Fill(child.AddComponent(FindType(kv.Value)), depth + 1, scene);
                            child.m_activeSelf = false;
                        }
                    // Any other object of the view shows as its missing art, named after the field.
                    if (!template) { UI.Image img = child.AddComponent<UI.Image>(); img.sprite = new Sprite(); img.sprite.name = f.Name; }
                    f.SetValue(c, child);
                }
                else if (typeof(Transform).IsAssignableFrom(ft)) f.SetValue(c, child.transform);
                else
                {
                    Component cc = child.AddComponent(ft);
                    // An image's missing art: a blank sprite named after the field.
                    if (cc is UI.Image img && img.sprite == null) { img.sprite = new Sprite(); img.sprite.name = f.Name; }
                    f.SetValue(c, cc);
                    Fill(cc, depth + 1, scene);
                }
            }
        }

        // ---------------- Instantiate ----------------

        internal static Object Clone(Object original, Transform parent)
        {
            if (original is GameObject g) return CloneGo(g, parent);
            if (original is Component c)
            {
                GameObject copy = CloneGo(c.gameObject, parent, out Dictionary<Object, Object> map);
                return map[c];
            }
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            // Any other kind of object comes back as the original itself, whereas Unity's
            // Instantiate returns a new copy of it.
            return original;
        }

        private static GameObject CloneGo(GameObject g, Transform parent) { return CloneGo(g, parent, out _); }

        private static GameObject CloneGo(GameObject src, Transform parent, out Dictionary<Object, Object> map)
        {
            map = new Dictionary<Object, Object>();
            GameObject root = Copy(src, null, map, true);
            root.name = src.name + "(Clone)";
            foreach (var kv in map.ToList())
                if (kv.Key is Component sc) CopyFields(sc, (Component)kv.Value, map);
            if (parent != null) { root.transform.m_parent = parent; parent.m_children.Add(root.transform); }
            // A copy belongs to the scene (unless made under an asset): its behaviours wake now.
            if (parent == null || !parent.gameObject.IsAsset)
            {
                root.m_isAsset = false;
                Engine.AdoptAsset(root);
            }
            return root;
        }

        private static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map, bool isRoot)
        {
            GameObject dst = new GameObject(src.name, true);
            if (!isRoot) dst.m_isAsset = false;
            dst.m_activeSelf = src.m_activeSelf;
            dst.layer = src.layer;
            dst.tag = src.tag;
            map[src] = dst;
            map[src.transform] = dst.transform;
            if (parent != null) { dst.transform.m_parent = parent; parent.m_children.Add(dst.transform); }
            foreach (Component c in src.m_components)
            {
                if (c is Transform || c.m_destroyed) continue;
                Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.m_gameObject = dst;
                dst.m_components.Add(nc);
                map[c] = nc;
            }
            foreach (Transform child in src.transform.m_children) Copy(child.gameObject, dst.transform, map, false);
            return dst;
        }

        private static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in AllFields(src.GetType()))
            {
                if (!IsSerialized(f) && f.Name != "m_enabled") continue;
                if (f.Name == "m_name") continue;
                // As in Unity, a field of a type that is not serialized keeps what the copy's own
                // constructor gave it (an event object, say, is not shared with the original).
                if (!SerializedType(f.FieldType)) continue;
                f.SetValue(dst, CopyValue(f.GetValue(src), map, 0));
            }
        }

        private static bool SerializedType(Type t)
        {
            if (t.IsArray) return SerializedType(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return SerializedType(t.GetGenericArguments()[0]);
            return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || typeof(Events.UnityEventBase).IsAssignableFrom(t) || (t.IsClass && t.IsSerializable);
        }

        private static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || t.IsValueType) return v;
            // A UnityEvent field gets a fresh empty event, so no listeners come across, whereas
            // Unity carries a serialized event's persistent calls over to the clone.
            if (v is Events.UnityEventBase) return Activator.CreateInstance(t);
            if (v is Array arr)
            {
                Array na = Array.CreateInstance(t.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) na.SetValue(CopyValue(arr.GetValue(i), map, depth + 1), i);
                return na;
            }
            if (v is IList list && t.IsGenericType)
            {
                IList nl = (IList)Activator.CreateInstance(t);
                foreach (object x in list) nl.Add(CopyValue(x, map, depth + 1));
                return nl;
            }
            if (t.IsSerializable && depth < 5 && t.GetConstructor(Type.EmptyTypes) != null)
            {
                object n = Activator.CreateInstance(t);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (IsSerialized(f)) f.SetValue(n, CopyValue(f.GetValue(v), map, depth + 1));
                return n;
            }
            return v;
        }

        internal static Object LoadTyped(string path, Type t)
        {
            if (t == typeof(GameObject) || t == typeof(Object)) return Load(path);
            if (typeof(Component).IsAssignableFrom(t)) return Load(path)?.GetComponent(t);
            string name = Path.GetFileNameWithoutExtension(path.Split('/').Last());
            if (t == typeof(TextAsset))
            {
                string dir = Path.Combine(ResRoot, "Resources");
                foreach (string ext in new[] { "", ".txt", ".bytes", ".json" })
                    if (File.Exists(Path.Combine(dir, path + ext))) return new TextAsset(name, File.ReadAllBytes(Path.Combine(dir, path + ext)));
                return null;
            }
            // These types come back as blank objects named after the path whether or not any file
            // exists, where Unity returns null for a missing asset.
            if (t == typeof(U2D.SpriteAtlas) || t == typeof(Sprite) || t == typeof(AudioClip) || t == typeof(AnimationClip) || t == typeof(Texture2D) || t == typeof(Material))
            {
                Object o = (Object)Activator.CreateInstance(t);
                o.name = name;
                return o;
            }
            return null;
        }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object { return (T)Prefabs.LoadTyped(path, typeof(T)); }
        public static Object Load(string path) { return Prefabs.Load(path); }
        public static Object Load(string path, Type t) { return Prefabs.LoadTyped(path, t); }
        /// <summary>
        /// The request is already finished when returned, because the load runs at once and the
        /// base operation reports done; in Unity the load runs in the background and isDone can be
        /// false at first.
        /// </summary>
        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return new ResourceRequest(Load<T>(path)); }
        public static ResourceRequest LoadAsync(string path) { return new ResourceRequest(Load(path)); }
        public static ResourceRequest LoadAsync(string path, Type t) { return new ResourceRequest(Load(path, t)); }
        /// <summary>
        /// Does nothing here; Unity unloads the asset from memory.
        /// </summary>
        public static void UnloadAsset(Object o) { }
        /// <summary>
        /// Unloads nothing and returns an operation that is already done.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
    }

    public class ResourceRequest : AsyncOperation
    {
        internal ResourceRequest(Object asset) { this.asset = asset; }
        public Object asset { get; }
    }

    public class AssetBundle : Object
    {
        private readonly Dictionary<string, byte[]> m_assets = new Dictionary<string, byte[]>();

        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path)) { Debug.LogError("Unable to open archive file: " + path); return null; }
            AssetBundle ab = new AssetBundle { name = Path.GetFileName(path) };
            string cur = null;
            List<string> lines = new List<string>();
            foreach (string line in File.ReadAllText(path).Replace("\r\n", "\n").Split('\n').Concat(new[] { "#asset " }))
            {
                if (!line.StartsWith("#asset ")) { lines.Add(line); continue; }
                if (cur != null) ab.m_assets[cur] = Encoding.UTF8.GetBytes(string.Join("\n", lines).TrimEnd('\n'));
                cur = line.Substring(7).Trim();
                lines.Clear();
            }
            return ab;
        }

        public static AssetBundleCreateRequest LoadFromFileAsync(string path) { return new AssetBundleCreateRequest(LoadFromFile(path)); }

        public string[] GetAllAssetNames() { return m_assets.Keys.ToArray(); }
        public bool Contains(string name) { return Find(name) != null; }
        private string Find(string name)
        {
            if (name == null) return null;
            return m_assets.Keys.FirstOrDefault(k => k.Equals(name, StringComparison.OrdinalIgnoreCase))
                ?? m_assets.Keys.FirstOrDefault(k => Path.GetFileNameWithoutExtension(k).Equals(Path.GetFileNameWithoutExtension(name), StringComparison.OrdinalIgnoreCase));
        }
        public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }
        public Object LoadAsset(string name) { return LoadAsset(name, null); }
        public Object LoadAsset(string name, Type t)
        {
            string key = Find(name);
            if (key == null) return null;
            string ext = Path.GetExtension(key).ToLowerInvariant();
            if (t == typeof(TextAsset) || (t == null && (ext == ".bytes" || ext == ".txt" || ext == ".json" || ext == ".lua" || ext == ".pb")))
                return new TextAsset(Path.GetFileName(key), m_assets[key]);
            if (t == null) t = ext == ".prefab" ? typeof(GameObject) : ext == ".spriteatlas" ? typeof(U2D.SpriteAtlas) : ext == ".png" ? typeof(Sprite) : typeof(GameObject);
            return Prefabs.LoadTyped(key.Substring(0, key.Length - ext.Length), t);
        }
        /// <summary>
        /// Does nothing here, whereas Unity unloads the bundle and, given true, also the assets
        /// loaded from it.
        /// </summary>
        public void Unload(bool unloadAll) { }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        internal AssetBundleCreateRequest(AssetBundle ab) { assetBundle = ab; }
        public AssetBundle assetBundle { get; }
    }
}

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        /// <summary>
        /// Always returns a new blank sprite with the requested name, where Unity returns null when
        /// the atlas holds no sprite of that name.
        /// </summary>
        public Sprite GetSprite(string name) { Sprite s = new Sprite(); s.name = name; return s; }
        /// <summary>
        /// Always zero here, even though GetSprite hands out sprites, unlike Unity, which counts
        /// the sprites packed in the atlas.
        /// </summary>
        public int spriteCount { get { return 0; } }
    }

    public static class SpriteAtlasManager
    {
        /// <summary>
        /// Neither event is ever raised here, whereas Unity raises atlasRequested when a late-bound
        /// atlas is needed and atlasRegistered when one is registered.
        /// </summary>
        public static event Action<string, Action<SpriteAtlas>> atlasRequested;
        public static event Action<SpriteAtlas> atlasRegistered;
    }
}
