// Stand-in for what the Unity engine does around the scripts: the scene registry, the frame loop,
// Destroy and Instantiate. Its public members are the host's part, the only API here that Unity
// lacks: the host registers a builder per level name and per prefab path (Unity's scenes and
// prefabs are not in the project), runs frames and sets the mouse.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Host
    {
        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Component> components = new List<Component>();
        private static readonly List<Object> pendingDestroys = new List<Object>();
        private static readonly List<string> pendingLevels = new List<string>();
        private static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
        private static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
        private static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
        private static bool mouseHeld;
        private static bool mouseHeldLastFrame;

        // Where PlayerPrefs keeps its file.
        public static string PrefsPath = "PlayerPrefs.txt";

        // Each sound played once, as "<source object>:<clip>", in order.
        public static readonly List<string> Sounds = new List<string>();

        public static void RegisterLevel(string name, Action build)
        {
            levels[name] = build;
        }

        public static void RegisterPrefab(string path, Func<GameObject> build)
        {
            prefabs[path] = build;
        }

        // The cursor in screen pixels and whether the left button is held, read by the next frame.
        public static void SetMouse(Vector3 screenPosition, bool leftButtonHeld)
        {
            Input.mousePosition = screenPosition;
            mouseHeld = leftButtonHeld;
        }

        // One frame: Start where due, then FixedUpdate (one fixed step per frame), the bodies'
        // moves, Update and OnRenderObject for the enabled components of active objects; then the
        // destroys and the level loads asked for during the frame.
        public static void RunFrame()
        {
            Input.held = mouseHeld;
            Input.down = mouseHeld && !mouseHeldLastFrame;
            Input.up = !mouseHeld && mouseHeldLastFrame;
            mouseHeldLastFrame = mouseHeld;

            foreach (MonoBehaviour behaviour in Live<MonoBehaviour>())
            {
                if (Runs(behaviour))
                    Start(behaviour);
            }
            Send("FixedUpdate");
            foreach (Rigidbody2D body in Live<Rigidbody2D>())
            {
                if (!body.isDestroyed && body.gameObject.activeInHierarchy)
                    body.transform.position += (Vector3)(body.velocity * Time.fixedDeltaTime);
            }
            Send("Update");
            Send("OnRenderObject");

            foreach (Object obj in pendingDestroys.ToArray())
                DestroyNow(obj);
            pendingDestroys.Clear();
            string[] loads = pendingLevels.ToArray();
            pendingLevels.Clear();
            foreach (string level in loads)
            {
                Action build;
                if (levels.TryGetValue(level, out build))
                    build();
                else
                    Debug.Log("Level '" + level + "' couldn't be loaded");
            }
            Time.time += Time.fixedDeltaTime;
        }

        // Drops every object and all that was loaded or played; the registered builders stay.
        public static void Reset()
        {
            objects.Clear();
            components.Clear();
            pendingDestroys.Clear();
            pendingLevels.Clear();
            Sounds.Clear();
            Resources.Forget();
            PlayerPrefs.Forget();
            Time.time = 0f;
            SetMouse(Vector3.zero, false);
            mouseHeldLastFrame = false;
        }

        internal static List<GameObject> Objects()
        {
            return new List<GameObject>(objects);
        }

        internal static List<T> Live<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (Component component in components)
            {
                if (component is T match)
                    found.Add(match);
            }
            return found;
        }

        internal static void Register(GameObject obj)
        {
            objects.Add(obj);
        }

        internal static void Register(Component component)
        {
            if (objects.Contains(component.gameObject))
                components.Add(component);
        }

        internal static void QueueLevel(string name)
        {
            pendingLevels.Add(name);
        }

        internal static bool HasPrefab(string path)
        {
            return prefabs.ContainsKey(path);
        }

        // The prefab is built once and kept out of the scene, as an asset.
        internal static GameObject BuildPrefab(string path)
        {
            Func<GameObject> build;
            if (!prefabs.TryGetValue(path, out build))
                return null;
            GameObject asset = build();
            foreach (GameObject part in asset.Hierarchy())
                Unregister(part);
            return asset;
        }

        private static bool Runs(MonoBehaviour behaviour)
        {
            return !behaviour.isDestroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        private static void Start(MonoBehaviour behaviour)
        {
            if (behaviour.started)
                return;
            behaviour.started = true;
            Invoke(behaviour, "Start");
        }

        private static void Send(string message)
        {
            foreach (MonoBehaviour behaviour in Live<MonoBehaviour>())
            {
                if (!Runs(behaviour))
                    continue;
                Start(behaviour);
                if (Runs(behaviour))
                    Invoke(behaviour, message);
            }
        }

        // The method of that name on the class or its bases, private ones included; the most
        // derived wins.
        private static void Invoke(MonoBehaviour behaviour, string message)
        {
            string key = behaviour.GetType().FullName + "." + message;
            MethodInfo method;
            if (!messages.TryGetValue(key, out method))
            {
                for (Type type = behaviour.GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
                    method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                messages[key] = method;
            }
            if (method == null)
                return;
            try
            {
                method.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        internal static void Destroy(Object obj, bool immediate)
        {
            if (obj == null)
                return;
            if (immediate)
                DestroyNow(obj);
            else if (!pendingDestroys.Contains(obj))
                pendingDestroys.Add(obj);
        }

        // A GameObject goes with its children and components; a component goes alone.
        private static void DestroyNow(Object obj)
        {
            if (obj == null)
                return;
            GameObject gameObject = obj as GameObject;
            if (gameObject == null)
            {
                Component component = (Component)obj;
                component.gameObject.components.Remove(component);
                components.Remove(component);
                component.isDestroyed = true;
                return;
            }
            foreach (GameObject part in gameObject.Hierarchy())
            {
                Unregister(part);
                part.isDestroyed = true;
                foreach (Component component in part.components)
                    component.isDestroyed = true;
            }
            gameObject.transform.SetParentKeepingLocal(null);
        }

        private static void Unregister(GameObject obj)
        {
            objects.Remove(obj);
            foreach (Component component in obj.components)
                components.Remove(component);
        }

        // Copies the object, its children and its components' public field values; references to
        // objects inside the copy point at their copies, and arrays are copied.
        internal static GameObject Instantiate(GameObject original)
        {
            if (ReferenceEquals(original, null))
                throw new ArgumentException("The Object you want to instantiate is null.");
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            List<Component> originals = new List<Component>();
            GameObject copy = Copy(original, null, copies, originals);
            copy.name = original.name + "(Clone)";
            foreach (Component source in originals)
            {
                foreach (FieldInfo field in source.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    if (!field.IsInitOnly && !field.IsDefined(typeof(NonSerializedAttribute), false))
                        field.SetValue(copies[source], CopyValue(field.GetValue(source), copies));
                }
            }
            return copy;
        }

        private static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> copies, List<Component> originals)
        {
            GameObject copy = new GameObject(source.name);
            copy.SetActive(source.activeSelf);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.SetParentKeepingLocal(parent);
            copies[source] = copy;
            copies[source.transform] = copy.transform;
            foreach (Component component in source.components)
            {
                if (component is Transform)
                    continue;
                Component twin = (Component)Activator.CreateInstance(component.GetType());
                copy.Attach(twin);
                copies[component] = twin;
                originals.Add(component);
            }
            foreach (Transform child in source.transform)
                Copy(child.gameObject, copy.transform, copies, originals);
            return copy;
        }

        private static object CopyValue(object value, Dictionary<Object, Object> copies)
        {
            Object obj = value as Object;
            if (!ReferenceEquals(obj, null) && copies.ContainsKey(obj))
                return copies[obj];
            Array array = value as Array;
            if (array == null)
                return value;
            Array copy = (Array)array.Clone();
            for (int i = 0; i < copy.Length; i++)
                copy.SetValue(CopyValue(copy.GetValue(i), copies), i);
            return copy;
        }
    }
}
