// Stand-in for the Unity engine's services (Input, Time, Debug, PlayerPrefs, Resources,
// Application) and the two script attributes: only the members the game calls. Assets and levels
// come from what the host registers (Host.cs); missing art and sound are blank placeholders named
// after their file.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Input
    {
        internal static bool held;
        internal static bool down;
        internal static bool up;

        public static Vector3 mousePosition { get; internal set; }

        // Only the left button (0) is read.
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float fixedDeltaTime = 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    // Kept in the file Host.PrefsPath names, one "key=value" line each.
    public static class PlayerPrefs
    {
        private static Dictionary<string, int> values;
        private static string loadedPath;

        private static Dictionary<string, int> Values
        {
            get
            {
                if (values == null || loadedPath != Host.PrefsPath)
                {
                    values = new Dictionary<string, int>();
                    loadedPath = Host.PrefsPath;
                    if (File.Exists(loadedPath))
                    {
                        foreach (string line in File.ReadAllLines(loadedPath))
                        {
                            int split = line.LastIndexOf('=');
                            values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
                        }
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return Values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in Values)
                lines.Add(pair.Key + "=" + pair.Value);
            File.WriteAllLines(loadedPath, lines);
        }

        // Forgets what was read, so the next access reads the file again (a restart).
        internal static void Forget()
        {
            values = null;
        }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        private const int sheetPieces = 32;

        // A registered prefab, or else a blank animator controller: the only other asset the game
        // loads without naming its type.
        public static Object Load(string path)
        {
            if (Host.HasPrefab(path))
                return Load<GameObject>(path);
            return Load<RuntimeAnimatorController>(path);
        }

        public static T Load<T>(string path) where T : Object
        {
            string key = typeof(T).Name + ":" + path;
            Object asset;
            if (!assets.TryGetValue(key, out asset))
            {
                asset = typeof(T) == typeof(GameObject) ? Host.BuildPrefab(path) : Blank(typeof(T), FileName(path));
                assets[key] = asset;
            }
            return (T)asset;
        }

        // A blank sheet sliced the way Unity names the pieces: "<file>_0", "<file>_1", ...
        public static T[] LoadAll<T>(string path) where T : Object
        {
            T[] pieces = new T[sheetPieces];
            for (int i = 0; i < sheetPieces; i++)
                pieces[i] = Load<T>(path + "#" + i);
            return pieces;
        }

        // Objects of the loaded scenes, hidden ones included; assets are not among them.
        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            if (type == typeof(GameObject))
                return Host.Objects().ToArray();
            return Host.Live<Component>().FindAll(type.IsInstanceOfType).ToArray();
        }

        private static Object Blank(Type type, string name)
        {
            Object blank = (Object)Activator.CreateInstance(type);
            blank.name = name;
            return blank;
        }

        private static string FileName(string path)
        {
            string file = path.Substring(path.LastIndexOf('/') + 1);
            int piece = file.IndexOf('#');
            return piece < 0 ? file : file.Substring(0, piece) + "_" + file.Substring(piece + 1);
        }

        internal static void Forget()
        {
            assets.Clear();
        }
    }

    public static class Application
    {
        // Takes effect at the end of the frame.
        public static void LoadLevelAdditive(string name)
        {
            Host.QueueLevel(name);
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }
}
