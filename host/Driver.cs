/*
 * Turns each typed line into an action on the running scene and a printed reply. Run picks a
 * handler by the first word and passes it the rest of the line, and the handlers that change
 * something step the engine at least one Frame so the effect has run before they reply. Show
 * prints paths in the same "#k" form that Find and Matches read back, so a printed path can be
 * given to click, type or toggle. Running is the stop flag: quit and an application quit clear it,
 * and Wait stops early once it is false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SysaRix.EG_Unity.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.Host
{
    /// <summary>
    /// The player's hands and eyes: the typed commands (show, click, type, toggle, tap, android,
    /// wait, quit) acting on what is on screen, and what they print.
    /// </summary>
    public class Driver
    {
        public bool Running = true;
        public float FrameTime = 1f / 30f;
        /// <summary>Frames run with real pauses (the host) or back to back (tests).</summary>
        public bool RealTime = true;

        public Driver()
        {
            // An application quit clears Running, which lets the host's frame loop finish.
            Application.QuitHandler = () => Running = false;
        }

        /// <summary>Runs one command; returns what it prints.</summary>
        public string Run(string line)
        {
            line = (line ?? "").Trim();
            // Blank lines and lines starting with "#" print nothing, so a piped command file can
            // hold comments and spacing.
            if (line.Length == 0 || line.StartsWith("#")) return "";
            // Splitting into at most two parts keeps the argument whole, so "type Name hello
            // world" gives rest "Name hello world".
            string[] parts = line.Split(new[] { ' ' }, 2);
            string rest = parts.Length > 1 ? parts[1].Trim() : "";
            try
            {
                switch (parts[0])
                {
                    case "show": return Show();
                    case "click": return Click(rest);
                    case "type": return Type(rest);
                    case "toggle": return Toggle(rest);
                    case "tap": return Tap(rest);
                    case "android": return Android(rest);
                    case "close": return CloseWindow(rest);
                    // The invariant culture makes "0.5" parse the same under any machine locale;
                    // "wait" alone or "wait abc" throws FormatException, which the catch below
                    // turns into a reply.
                    case "wait": Wait(float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture)); return "";
                    case "quit": Running = false; Engine.Broadcast("OnApplicationQuit"); return "bye";
                    default: return "unknown command: " + parts[0] + " (show, click, type, toggle, tap, android, close, wait, quit)";
                }
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException)
            {
                return "error: " + e.Message;
            }
        }

        /// <summary>Runs frames for a span of game time.</summary>
        public void Wait(float seconds)
        {
            // The span becomes a frame count rounded up, about 30 frames per second at the default
            // FrameTime; a zero or negative span still runs one frame.
            int frames = Math.Max(1, (int)Math.Ceiling(seconds / FrameTime));
            // The loop stops early once a frame clears Running.
            for (int i = 0; i < frames && Running; i++) Frame();
        }

        public void Frame()
        {
            Engine.Frame(FrameTime);
            // In real time each frame sleeps 33 ms at the default FrameTime (33.3 truncated), on
            // top of the frame's own work.
            if (RealTime) System.Threading.Thread.Sleep((int)(FrameTime * 1000));
        }

        /// <summary>Runs frames until the condition holds, at most the given game seconds; true if it held.</summary>
        public bool Until(Func<bool> cond, float seconds = 10f)
        {
            // The condition is checked before each frame and once more after the last, so one that
            // already holds runs no frame; unlike Wait, this loop does not look at Running.
            int frames = (int)Math.Ceiling(seconds / FrameTime);
            for (int i = 0; i < frames; i++)
            {
                if (cond()) return true;
                Frame();
            }
            return cond();
        }

        // ---------------- what the player sees ----------------

        public static IEnumerable<UIPanel> OpenPanels()
        {
            // Only direct, self-active children of the root that carry a UIPanel count, in sibling
            // order; UIRoot.SortByLayer orders those by UILayer, so the last one yielded is the
            // top panel.
            Transform root = UIRoot.RootT;
            for (int i = 0; i < root.childCount; i++)
            {
                UIPanel p = root.GetChild(i).GetComponent<UIPanel>();
                if (p != null && p.gameObject.activeSelf) yield return p;
            }
        }

        public string Show()
        {
            StringBuilder sb = new StringBuilder();
            foreach (UIPanel p in OpenPanels())
            {
                sb.AppendLine(string.Format("[{0}] {1}", p.GetType().Name, p.name));
                Describe(p.transform, "", sb);
            }
            // Each dynamic layer gets its heading only when something under it has content to
            // print.
            foreach (var layer in new[] { new[] { "DycLowLayer", "[effects]" }, new[] { "DycTopLayer", "[notices]" } })
            {
                Transform t = UIRoot.RootT.Find(layer[0]);
                if (t == null) continue;
                StringBuilder part = new StringBuilder();
                Describe(t, "", part);
                if (part.Length > 0) sb.AppendLine(layer[1]).Append(part);
            }
            // The game world's objects that can be tapped (those with a collider).
            List<string> world = WorldTargets().Select(c => "  " + Path(c.gameObject)).ToList();
            // The world section is left out when no enabled collider is on an active object
            // outside the UI root.
            if (world.Count > 0)
            {
                sb.AppendLine("[world]");
                foreach (string w in world) sb.AppendLine(w);
            }
            // TrimEnd drops the final newline; with nothing open and nothing tappable the reply is
            // empty.
            return sb.ToString().TrimEnd();
        }

        private static void Describe(Transform t, string path, StringBuilder sb)
        {
            for (int i = 0; i < t.childCount; i++)
            {
                Transform c = t.GetChild(i);
                // An inactive child is skipped together with everything under it.
                if (!c.gameObject.activeSelf) continue;
                string p = path.Length == 0 ? Label(c) : path + "/" + Label(c);
                string what = What(c.gameObject);
                // A child with nothing to show prints no line, but the walk still goes into it, so
                // its name stays in the paths of its descendants.
                if (what != null) sb.AppendLine("  " + p + what);
                // A child that is itself a panel is not walked into, so its contents are not
                // printed under this panel.
                if (c.GetComponent<UIPanel>() == null) Describe(c, p, sb);
            }
        }

        /// <summary>A child's name, with "#k" where k-1 active siblings before it share the name.</summary>
        private static string Label(Transform c)
        {
            // Example: active siblings "Item", "Item" (inactive) and "Item" become "Item#1" and
            // "Item#2"; the inactive one is not counted, and a name no active sibling shares stays
            // bare.
            Transform parent = c.parent;
            if (parent == null) return c.name;
            int same = 0, index = 0;
            for (int i = 0; i < parent.childCount; i++)
            {
                Transform s = parent.GetChild(i);
                if (s.name != c.name || !s.gameObject.activeSelf) continue;
                same++;
                if (s == c) index = same;
            }
            return same > 1 ? c.name + "#" + index : c.name;
        }

        private static string What(GameObject go)
        {
            List<string> bits = new List<string>();
            Text text = go.GetComponent<Text>();
            // A Text and a TMP_Text on the same object are both printed, each only when its text
            // is not empty.
            if (text != null && text.text.Length > 0) bits.Add("\"" + text.text + "\"");
            TMP_Text tmp = go.GetComponent<TMP_Text>();
            if (tmp != null && tmp.text.Length > 0) bits.Add("\"" + tmp.text + "\"");
            InputField input = go.GetComponent<InputField>();
            if (input != null) bits.Add("input \"" + input.text + "\"");
            UnityEngine.UI.Toggle toggle = go.GetComponent<UnityEngine.UI.Toggle>();
            if (toggle != null) bits.Add(toggle.isOn ? "toggle on" : "toggle off");
            Slider slider = go.GetComponent<Slider>();
            // Prints, for example, "slider 0.5 of 0..1".
            if (slider != null) bits.Add("slider " + slider.value + " of " + slider.minValue + ".." + slider.maxValue);
            Button button = go.GetComponent<Button>();
            if (button != null) bits.Add(button.interactable ? "button" : "button (off)");
            Image image = go.GetComponent<Image>();
            if (image != null && image.sprite != null) bits.Add("image " + image.sprite.name);
            // Null tells Describe to print no line for this object; otherwise the parts follow ":
            // ", such as ": \"OK\", button".
            return bits.Count == 0 ? null : ": " + string.Join(", ", bits);
        }

        // ---------------- what the player does ----------------

        /// <summary>
        /// An active object whose path ends with the one given (segments may carry "#k" as
        /// show prints them), looked for in the open panels from the top one down, then in the
        /// dynamic layers and the scene.
        /// </summary>
        public static GameObject Find(string path)
        {
            // Slashes at either end are dropped, so "/Panel/Btn#2/" gives the segments "Panel" and
            // "Btn#2".
            string[] want = path.Trim('/').Split('/');
            // Reversed so the top panel is searched first; after the panels come DycTopLayer and
            // then DycLowLayer.
            List<Transform> roots = OpenPanels().Reverse().Select(p => p.transform).ToList();
            foreach (string layer in new[] { "DycTopLayer", "DycLowLayer" })
            {
                Transform l = UIRoot.RootT.Find(layer);
                if (l != null) roots.Add(l);
            }
            // GetComponentsInChildren includes the root itself, so the first active match in
            // depth-first order wins, and that may be the panel.
            foreach (Transform root in roots)
                foreach (Transform t in root.GetComponentsInChildren<Transform>())
                    if (t.gameObject.activeInHierarchy && Matches(t, want)) return t.gameObject;
            // The fallbacks are GameObject.Find with the raw text, then the first active object
            // under the UI root's topmost transform whose name equals the last segment.
            GameObject go = GameObject.Find(path);
            return go != null ? go : FindAnywhere(want.Last());
        }

        private static bool Matches(Transform t, string[] want)
        {
            // Segments are compared right to left while walking up the parents, each against the
            // plain name or the "#k" label; the path need not reach the root, so "Btn" matches any
            // object named Btn.
            for (int i = want.Length - 1; i >= 0; i--, t = t.parent)
            {
                if (t == null) return false;
                if (want[i] != t.name && want[i] != Label(t)) return false;
            }
            return true;
        }

        private static GameObject FindAnywhere(string name)
        {
            foreach (Transform t in UIRoot.RootT.root.GetComponentsInChildren<Transform>())
                if (t.name == name && t.gameObject.activeInHierarchy) return t.gameObject;
            return null;
        }

        private static string Path(GameObject go)
        {
            string p = go.name;
            // The path holds plain names, without "#k", so same-named siblings print the same path
            // here.
            for (Transform t = go.transform.parent; t != null; t = t.parent) p = t.name + "/" + p;
            return p;
        }

        public string Click(string target)
        {
            GameObject go = Find(target);
            // Every reply is plain text, so a failed click is reported rather than thrown.
            if (go == null) return "no such object on screen: " + target;
            Button b = go.GetComponent<Button>();
            if (b != null)
            {
                // A button that is not interactable is not invoked.
                if (!b.interactable) return target + " is off";
                // As the event system does, an exception in a handler is logged and play goes on.
                try { b.onClick.Invoke(); }
                catch (Exception e) { Debug.LogException(e); }
                // One frame runs after the handlers so what they set in motion can advance before
                // the reply.
                Frame();
                return "clicked " + Path(go);
            }
            UnityEngine.UI.Toggle t = go.GetComponent<UnityEngine.UI.Toggle>();
            // An object with a Toggle and no Button flips its state.
            if (t != null) { t.isOn = !t.isOn; Frame(); return target + (t.isOn ? " on" : " off"); }
            return target + " is not a button";
        }

        public string Type(string rest)
        {
            // Only the first space separates target from text: "Name hello world" sets "hello
            // world", and a target alone sets empty text; a target path therefore cannot contain a
            // space.
            int sp = rest.IndexOf(' ');
            string target = sp < 0 ? rest : rest.Substring(0, sp);
            string text = sp < 0 ? "" : rest.Substring(sp + 1);
            GameObject go = Find(target);
            // A missing target leaves both lookups null and ends at the "no input field or slider"
            // reply.
            Slider slider = go?.GetComponent<Slider>();
            if (slider != null)
            {
                // A slider takes a typed value as the finger would drag it there.
                slider.value = float.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
                Frame();
                return target + " = " + slider.value;
            }
            InputField input = go?.GetComponent<InputField>();
            if (input == null) return "no input field or slider: " + target;
            input.text = text;
            // onEndEdit is invoked by hand with the new text, so listeners waiting for the end of
            // an edit also run.
            input.onEndEdit.Invoke(input.text);
            Frame();
            return target + " = \"" + input.text + "\"";
        }

        public string Toggle(string rest)
        {
            string[] parts = rest.Split(' ');
            GameObject go = Find(parts[0]);
            UnityEngine.UI.Toggle t = go?.GetComponent<UnityEngine.UI.Toggle>();
            if (t == null) return "no toggle: " + parts[0];
            // Any second word other than "on", or none at all, turns the toggle off: "toggle X"
            // turns it off.
            t.isOn = parts.Length > 1 && parts[1] == "on";
            Frame();
            return parts[0] + (t.isOn ? " on" : " off");
        }

        private static IEnumerable<Collider> WorldTargets()
        {
            Transform ui = UIRoot.RootT;
            // Every root object of the active scene except the UI root is searched, and only
            // enabled colliders on objects active in the hierarchy are yielded.
            foreach (Transform root in UnityEngine.SceneManagement.SceneManager.GetActiveScene().GetRootGameObjects().Select(g => g.transform))
                if (root != ui)
                    foreach (Collider c in root.GetComponentsInChildren<Collider>())
                        if (c.enabled && c.gameObject.activeInHierarchy) yield return c;
        }

        /// <summary>The mouse goes down and up over a world object (by its path as show prints it, or name), as a finger taps it.</summary>
        public string Tap(string name)
        {
            string[] want = name.Trim('/').Split('/');
            // The path is matched against the world colliders' objects first; GameObject.Find with
            // the raw text is the fallback.
            GameObject go = WorldTargets().Select(c => c.gameObject).FirstOrDefault(g => Matches(g.transform, want))
                ?? GameObject.Find(name);
            if (go == null) return "no such object: " + name;
            // A place with no collider of its own (a hole, say): tap what stands in it.
            if (go.GetComponent<Collider>() == null)
            {
                // The first enabled collider below the object stands in for it, such as a tap-area
                // child of a hole.
                Collider inside = go.GetComponentsInChildren<Collider>().FirstOrDefault(c => c.enabled);
                if (inside != null) go = inside.gameObject;
            }
            Camera cam = Camera.main;
            // The object's world position is projected through Camera.main to a screen point; down
            // and up each get their own frame, so the input code sees a press and then a release.
            Vector3 screen = cam.WorldToScreenPoint(go.transform.position);
            Input.PointerDown(screen);
            Frame();
            Input.PointerUp(screen);
            Frame();
            return "tapped " + name;
        }

        /// <summary>The close button of a window (wired in its prefab, which is not written): the window closes.</summary>
        public string CloseWindow(string name)
        {
            // GetUI takes a path or a panel name; a panel that is missing, not a window, or closed
            // gets the "no such window" reply.
            UIPanel panel = UIManager.Instance.GetUI(name);
            if (!(panel is UIWindow) || !panel.IsOpen) return "no such window open: " + name;
            panel.Close();
            Frame();
            return "closed " + name;
        }

        public string Android(string rest)
        {
            int sp = rest.IndexOf(' ');
            string method = sp < 0 ? rest : rest.Substring(0, sp);
            string arg = sp < 0 ? "" : rest.Substring(sp + 1);
            // The first word names the method and everything after the first space goes as one
            // argument: "android M a b" sends method "M" with argument "a b" to the object named
            // by ChannelHelperName.
            com.unity3d.player.UnityPlayer.UnitySendMessage(com.unity3d.player.UnityPlayerActivity.ChannelHelperName, method, arg);
            Frame();
            return "sent " + method;
        }
    }
}
