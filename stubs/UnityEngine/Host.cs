// Not Unity API: the engine's own part, for the example and the tests. It keeps the scene's
// objects, runs frames (Start, physics messages, Update, coroutines and Invoke on scaled time,
// LateUpdate, OnGUI, OnDrawGizmos, then timed destroys and scene loads), plays the input devices,
// loads scenes through the builders it is given, keeps what was drawn, logged and opened, and
// fills a component's unassigned fields as a scene's wiring would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public string invoke, name;
            public double wakeAt;
            public int frame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(Object target, double at)> destroys = new List<(Object, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static double time;
        internal static int? pendingLevel;
        static int frame;

        public static float FrameTime = 0.02f;
        public static readonly List<string> Logs = new List<string>();
        public static readonly List<(Rect rect, Texture texture, float angle)> Drawn = new List<(Rect, Texture, float)>();
        public static readonly List<(Vector3 from, Vector3 to)> Lines = new List<(Vector3, Vector3)>();
        public static string OpenedUrl;
        public static bool QuitCalled;

        public static void Reset()
        {
            foreach (GameObject g in objects.ToList()) DestroyNow(g);
            scenes.Clear(); routines.Clear(); destroys.Clear(); Logs.Clear(); Drawn.Clear(); Lines.Clear();
            Input.keysHeld.Clear(); Input.keysDown.Clear(); Input.keysUp.Clear(); Input.axes.Clear(); Input.touches.Clear();
            Array.Clear(Input.mouseHeld); Array.Clear(Input.mouseDown); Array.Clear(Input.mouseUp);
            Input.mousePosition = Vector3.zero;
            Physics.Reset();
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1; Time.deltaTime = 0; time = 0; frame = 0; pendingLevel = null;
            Screen.width = 800; Screen.height = 480;
            Application.platform = RuntimePlatform.LinuxPlayer;
            Application.loadedLevel = 0; Application.loadedLevelName = "";
            OpenedUrl = null; QuitCalled = false;
        }

        // Names the scenes in build order, each with what builds it.
        public static void Scenes(params (string name, Action build)[] list) => scenes.AddRange(list);

        public static void Load(int index)
        {
            pendingLevel = null;
            foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.persistent).ToList()) DestroyNow(g);
            Application.loadedLevel = index;
            Application.loadedLevelName = index < scenes.Count ? scenes[index].name : "";
            if (index < scenes.Count) scenes[index].build?.Invoke();
        }

        public static void SetPlatform(RuntimePlatform platform) => Application.platform = platform;
        public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
        public static void SetAxis(string name, float value) => Input.axes[name] = value;
        public static void SetTouches(params Touch[] touches) { Input.touches.Clear(); Input.touches.AddRange(touches); }

        public static void Frames(int count) { for (int i = 0; i < count; i++) Frame(); }
        public static void Run(float seconds) => Frames((int)Math.Ceiling(seconds / FrameTime - 1e-4));

        // One frame with the key held (or released): GetKeyDown and GetKeyUp hold on the frame it changes.
        public static void Key(KeyCode key, bool held)
        {
            if (held && Input.keysHeld.Add(key)) Input.keysDown.Add(key);
            if (!held && Input.keysHeld.Remove(key)) Input.keysUp.Add(key);
            Frame();
        }

        public static void Press(KeyCode key) { Key(key, true); Key(key, false); }

        // One frame with the mouse at a screen point, its left button held or not.
        public static void Mouse(Vector3 screenPoint, bool held)
        {
            Input.mousePosition = screenPoint;
            Input.mouseDown[0] = held && !Input.mouseHeld[0];
            Input.mouseUp[0] = !held && Input.mouseHeld[0];
            Input.mouseHeld[0] = held;
            Frame();
        }

        public static void Click(Vector3 screenPoint) { Mouse(screenPoint, true); Mouse(screenPoint, false); }

        public static void Click(GameObject target, Camera camera = null) =>
            Click((camera ?? Camera.main).WorldToScreenPoint(target.transform.position));

        public static void Frame()
        {
            frame++;
            // Each frame advances by the fixed FrameTime, scaled by timeScale. Unity measures the
            // real time that has elapsed.
            Time.deltaTime = FrameTime * Time.timeScale;
            time += Time.deltaTime;
            foreach (MonoBehaviour mb in Live().Where(mb => !mb.started)) { mb.started = true; Call(mb, "Start", null); }
            // Physics steps exactly once per frame here. Unity runs FixedUpdate physics on its own
            // fixed timestep, zero or several times per frame.
            Physics.Step();
            foreach (MonoBehaviour mb in Live()) Call(mb, "Update", null);
            foreach (Routine r in routines.ToList())
            {
                if (!r.owner || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (frame > r.frame && time + 1e-6 >= r.wakeAt)
                {
                    if (r.invoke != null) { routines.Remove(r); Call(r.owner, r.invoke, null); }
                    else if (!Step(r)) routines.Remove(r);
                }
            }
            foreach (MonoBehaviour mb in Live()) Call(mb, "LateUpdate", null);
            Drawn.Clear();
            Lines.Clear();
            // OnGUI is called once per frame here. Unity calls it once per GUI event, which is
            // usually several times per frame.
            foreach (MonoBehaviour mb in Live()) { GUIUtility.angle = 0; Call(mb, "OnGUI", null); }
            // Unity calls OnDrawGizmos only in the editor's Scene view, never each frame of a
            // running player.
            foreach (MonoBehaviour mb in Live()) Call(mb, "OnDrawGizmos", null);
            foreach (var d in destroys.Where(d => time + 1e-6 >= d.at).ToList()) { destroys.Remove(d); DestroyNow(d.target); }
            Input.keysDown.Clear(); Input.keysUp.Clear();
            Array.Clear(Input.mouseDown); Array.Clear(Input.mouseUp);
            if (pendingLevel is int level) Load(level);
        }

        // Fills the component's unassigned public GameObject, GameObject[] (three items), Transform
        // and engine component fields with new objects named after the field.
        public static T Wire<T>(T component, bool active = true) where T : Component
        {
            GameObject New(string name) { var g = new GameObject(name); g.SetActive(active); return g; }
            foreach (FieldInfo f in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (f.GetValue(component) != null) continue;
                Type t = f.FieldType;
                if (t == typeof(GameObject)) f.SetValue(component, New(f.Name));
                else if (t == typeof(GameObject[])) f.SetValue(component, Enumerable.Range(0, 3).Select(i => New(f.Name + i)).ToArray());
                else if (t == typeof(Transform)) f.SetValue(component, New(f.Name).transform);
                else if (typeof(Component).IsAssignableFrom(t) && t.Namespace?.StartsWith("UnityEngine") == true) f.SetValue(component, New(f.Name).AddComponent(t));
            }
            return component;
        }

        static List<MonoBehaviour> Live() => objects.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(mb => mb.enabled).ToList();

        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            return methods[(type, name)] = found;
        }

        // Calls the named method if the script has it; an exception is logged and the frame goes
        // on, as in Unity.
        static bool Call(MonoBehaviour mb, string name, object value)
        {
            if (!mb || !mb.gameObject.activeInHierarchy) return false;
            MethodInfo m = Method(mb.GetType(), name);
            if (m == null) return false;
            try { m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
            return true;
        }

        static void Report(Exception e)
        {
            Debug.LogError(e);
            Console.Error.WriteLine(e);
        }

        internal static bool Send(GameObject target, string name, object value)
        {
            bool received = false;
            foreach (MonoBehaviour mb in target.components.OfType<MonoBehaviour>().ToList()) received |= Call(mb, name, value);
            return received;
        }

        internal static void Wake(GameObject g)
        {
            // Only Awake is sent when an object wakes. Unity would also call OnEnable here, but
            // this stub never calls it.
            foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().Where(mb => !mb.awoken).ToList())
            {
                mb.awoken = true;
                Call(mb, "Awake", null);
            }
            foreach (Transform child in g.transform.children.ToList())
                if (child.gameObject.activeInHierarchy) Wake(child.gameObject);
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator steps, string name = null)
        {
            var r = new Routine { owner = owner, steps = steps, name = name };
            if (Step(r)) routines.Add(r);
            return new Coroutine();
        }

        // Stops the owner's coroutines started by this name (Unity's StopCoroutine(string)).
        internal static void StopRoutines(MonoBehaviour owner, string name) =>
            routines.RemoveAll(r => r.owner == owner && r.name == name);

        static bool Step(Routine r)
        {
            try
            {
                if (!r.steps.MoveNext()) return false;
            }
            catch (Exception e) { Report(e); return false; }
            r.frame = frame;
            // A yielded Coroutine counts as zero wait, so the routine resumes on the next frame.
            // Unity would wait for that nested coroutine to finish.
            r.wakeAt = time + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
            return true;
        }

        internal static void InvokeLater(MonoBehaviour owner, string name, float delay) =>
            routines.Add(new Routine { owner = owner, invoke = name, wakeAt = time + delay, frame = frame });

        internal static void DestroyLater(Object target, float delay) => destroys.Add((target, time + delay));

        internal static void DestroyNow(Object target)
        {
            if (target is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else if (target is GameObject g)
            {
                foreach (Transform child in g.transform.children.ToList()) DestroyNow(child.gameObject);
                g.transform.SetParent(null);
                g.destroyed = true;
                g.components.ForEach(comp => comp.destroyed = true);
                objects.Remove(g);
            }
        }
    }
}
