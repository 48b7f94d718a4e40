// Stands in for Unity: the host's frame loop, scenes, prefabs, time, input and the small static services.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the stand-in: it registers and loads scenes, marks prefabs and steps frames.
    /// </summary>
    public static class Engine
    {
        public const float FrameStep = 1f / 60f;
        internal static readonly List<GameObject> world = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static bool building;
        internal static string nextScene;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static string scene { get; private set; }

        public static void Register(string sceneName, Action build) => scenes[sceneName] = build;

        /// <summary>Destroys every object, persistent ones too, and sets time, input and screen back.</summary>
        public static void Reset()
        {
            doomed.AddRange(world);
            Collect();
            coroutines.Clear();
            nextScene = null;
            Time.timeScale = 1;
            Input.Reset();
            Screen.Reset();
            Physics2D.touching.Clear();
        }

        /// <summary>Loads a scene now, as at the end of a frame.</summary>
        public static void Load(string sceneName)
        {
            nextScene = sceneName;
            EndFrame();
        }

        /// <summary>A prefab: an asset that takes no messages and is never found.</summary>
        public static GameObject MarkPrefab(GameObject prefab)
        {
            foreach (GameObject go in prefab.Tree())
            {
                go.isAsset = true;
                world.Remove(go);
            }
            return prefab;
        }

        public static void Frames(int count = 1)
        {
            for (int i = 0; i < count; i++)
            {
                Time.deltaTime = FrameStep * Time.timeScale;
                Coroutine[] waiting = coroutines.ToArray();
                Input.BeginFrame();
                Each(b =>
                {
                    if (b.started) return;
                    b.started = true;
                    Send(b, "Start");
                });
                if (Time.timeScale > 0)
                {
                    Each(b => Send(b, "FixedUpdate"));
                    Physics2D.Contacts();
                }
                Input.MouseMessages();
                Each(b => Send(b, "Update"));
                // `yield return null` resumes in the next frame, after Update.
                foreach (Coroutine coroutine in waiting)
                {
                    if (coroutine.done || coroutine.owner == null || !coroutine.owner.gameObject.activeInHierarchy) coroutine.done = true;
                    else if (!Run(() => coroutine.routine.MoveNext())) coroutine.done = true;
                }
                coroutines.RemoveAll(c => c.done);
                EndFrame();
            }
        }

        static void EndFrame()
        {
            Collect();
            if (nextScene == null) return;
            string name = nextScene;
            nextScene = null;
            if (!scenes.TryGetValue(name, out Action build))
            {
                Debug.Log($"Scene '{name}' is not registered");
                return;
            }
            doomed.AddRange(world.Where(go => !go.transform.root.gameObject.persistent));
            Collect();
            scene = name;
            int first = world.Count;
            building = true;
            try { build(); }
            finally { building = false; }
            Wake(world.Skip(first).ToList());
            Collect();
        }

        /// <summary>Destroys what was marked this frame: OnDisable, then out of its parent and every Find.</summary>
        static void Collect()
        {
            while (doomed.Count > 0)
            {
                Object[] batch = doomed.Distinct().ToArray();
                doomed.Clear();
                foreach (Object obj in batch)
                {
                    if (obj.destroyed) continue;
                    if (obj is GameObject go)
                    {
                        List<GameObject> tree = go.Tree().ToList();
                        Sleep(tree.Where(g => g.activeInHierarchy).ToList());
                        go.transform.parent?.children.Remove(go.transform);
                        foreach (GameObject g in tree)
                        {
                            world.Remove(g);
                            g.destroyed = true;
                            g.components.ForEach(c => c.destroyed = true);
                        }
                    }
                    else if (obj is Component component)
                    {
                        if (component.gameObject.activeInHierarchy) Sleep(component);
                        component.gameObject.components.Remove(component);
                        component.destroyed = true;
                    }
                    else obj.destroyed = true;
                }
            }
        }

        internal static void Wake(IEnumerable<GameObject> objects)
        {
            foreach (GameObject go in objects.ToList())
                foreach (Component component in go.components.ToArray())
                    if (go.activeInHierarchy && !go.isAsset) Wake(component);
        }

        internal static void Wake(Component component)
        {
            if (!(component is MonoBehaviour behaviour)) return;
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
            if (behaviour.enabled) Send(behaviour, "OnEnable");
        }

        internal static void Sleep(IEnumerable<GameObject> objects)
        {
            foreach (GameObject go in objects.ToList())
                foreach (Component component in go.components.ToArray()) Sleep(component);
        }

        static void Sleep(Component component)
        {
            if (component is MonoBehaviour behaviour && behaviour.awoken && behaviour.enabled) Send(behaviour, "OnDisable");
        }

        static void Each(Action<MonoBehaviour> act)
        {
            foreach (GameObject go in world.ToArray())
                foreach (Component component in go.components.ToArray())
                    if (component is MonoBehaviour b && b.awoken && b.enabled && !b.destroyed && go.activeInHierarchy) act(b);
        }

        /// <summary>Calls a message method if the behaviour has one; an exception is logged and the game goes on.</summary>
        internal static void Send(MonoBehaviour target, string message, params object[] args)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, message), out MethodInfo method))
                methods[(type, message)] = method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            Run(() =>
            {
                object result = method.Invoke(target, method.GetParameters().Length == 0 ? null : args);
                if (result is System.Collections.IEnumerator routine) target.StartCoroutine(routine);
                return true;
            });
        }

        static bool Run(Func<bool> step)
        {
            try { return step(); }
            catch (Exception e)
            {
                Debug.LogException(e is TargetInvocationException t ? t.InnerException : e);
                return false;
            }
        }

        /// <summary>Copies a prefab or scene object with its children and components; references to its own parts point at the copy's.</summary>
        internal static GameObject Clone(GameObject original, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(original, parent, map);
            foreach (Component component in map.Values.OfType<Component>())
                for (Type t = component.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(component) is Object value && map.TryGetValue(value, out Object mapped))
                            field.SetValue(component, mapped);
            return copy;
        }

        static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name + (map.Count == 0 ? "(Clone)" : "")) { tag = original.tag, layer = original.layer, activeSelf = original.activeSelf };
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.SetParent(parent);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component component in original.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)component.Copy();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour) behaviour.awoken = behaviour.started = false;
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (Transform child in original.transform.children) CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public enum KeyCode { Escape = 27, Mouse0 = 323 }

    public static class Input
    {
        static readonly HashSet<KeyCode> released = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static bool mouseDown, mouseHeld, mouseUp;
        static MonoBehaviour[] grabbed = new MonoBehaviour[0];

        /// <summary>Screen pixels; the host moves the mouse here.</summary>
        public static Vector3 mousePosition { get; set; }

        public static bool GetKeyUp(KeyCode key) => up.Contains(key);

        /// <summary>Host: presses a key or the left mouse button.</summary>
        public static void Press(KeyCode key)
        {
            if (key == KeyCode.Mouse0 && !mouseHeld) mouseDown = mouseHeld = true;
        }

        /// <summary>Host: releases a key; GetKeyUp is true in the next frame.</summary>
        public static void Release(KeyCode key)
        {
            released.Add(key);
            if (key == KeyCode.Mouse0 && mouseHeld) mouseUp = true;
        }

        internal static void Reset()
        {
            released.Clear();
            up.Clear();
            mouseDown = mouseHeld = mouseUp = false;
            grabbed = new MonoBehaviour[0];
        }

        internal static void BeginFrame()
        {
            up.Clear();
            up.UnionWith(released);
            released.Clear();
        }

        /// <summary>OnMouseDown to the topmost collider under the cursor, OnMouseDrag while held, OnMouseUp on release.</summary>
        internal static void MouseMessages()
        {
            if (mouseDown)
            {
                Collider2D hit = Camera.main == null ? null : Physics2D.ColliderAt(Camera.main.ScreenToWorldPoint(mousePosition), -1);
                grabbed = hit == null ? new MonoBehaviour[0] : hit.gameObject.components.OfType<MonoBehaviour>().ToArray();
                Send("OnMouseDown");
            }
            else if (mouseHeld && !mouseUp) Send("OnMouseDrag");
            if (mouseUp)
            {
                Send("OnMouseUp");
                grabbed = new MonoBehaviour[0];
                mouseHeld = mouseUp = false;
            }
            mouseDown = false;
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour behaviour in grabbed)
                if (behaviour != null) Engine.Send(behaviour, message);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogException(Exception exception) => Console.Error.WriteLine(exception);
    }

    public static class Application
    {
        /// <summary>The host chooses this folder.</summary>
        public static string persistentDataPath { get; set; } = Directory.GetCurrentDirectory();
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj, bool prettyPrint = false) =>
            JsonSerializer.Serialize(obj, obj.GetType(), new JsonSerializerOptions(options) { WriteIndented = prettyPrint });

        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed) => random = new System.Random(seed);

        /// <summary>The maximum is excluded.</summary>
        public static int Range(int minInclusive, int maxExclusive) => maxExclusive <= minInclusive ? minInclusive : random.Next(minInclusive, maxExclusive);

        public static Vector2 insideUnitCircle
        {
            get
            {
                double angle = random.NextDouble() * 2 * Math.PI, radius = Math.Sqrt(random.NextDouble());
                return new Vector2((float)(radius * Math.Cos(angle)), (float)(radius * Math.Sin(angle)));
            }
        }
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
        public static float Log10(float f) => (float)Math.Log10(f);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads the scene at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Engine.nextScene = sceneName;
    }
}
