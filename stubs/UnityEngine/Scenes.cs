// Stand-in for the Unity engine (not this project's code): scenes that the host registers by name
// and build index, loading them (at once or with an AsyncOperation), Application and Resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal SceneManagement.Scene target;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation = true;
    }

    public static class Application
    {
        /// <summary>For the host: set by Quit, ends its loop.</summary>
        public static bool quitRequested;

        public static void Quit() { quitRequested = true; }
        public static void OpenURL(string url) { Console.WriteLine("[open url] " + url); }

        [Obsolete("use SceneManager.LoadSceneAsync")]
        public static AsyncOperation LoadLevelAsync(string name) { return SceneManagement.SceneManager.LoadSceneAsync(name); }
    }

    public static class Resources
    {
        static readonly Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();

        /// <summary>Builds a prefab from Resources/&lt;path&gt;.prefab: a line a node, its path below
        /// the root ("." for the root, a leading "-" when it starts inactive), then its component
        /// type names.</summary>
        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out GameObject prefab)) return prefab;
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab");
            if (!File.Exists(file)) return null;
            prefab = EngineLoop.NewPrefab(Path.GetFileName(path));
            foreach (string line in File.ReadAllLines(file).Where(l => l.Trim().Length > 0))
            {
                string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                string nodePath = words[0].TrimStart('-');
                Transform node = prefab.transform;
                if (nodePath != ".")
                {
                    int cut = nodePath.LastIndexOf('/');
                    Transform parent = cut < 0 ? prefab.transform : prefab.transform.Find(nodePath.Substring(0, cut));
                    node = new GameObject(nodePath.Substring(cut + 1)).transform;
                    node.parent = parent;
                }
                if (words[0].StartsWith("-")) node.gameObject.SetActive(false);
                foreach (string typeName in words.Skip(1))
                    node.gameObject.AddComponent(typeof(Resources).Assembly.GetType(typeName, true));
            }
            return loaded[path] = prefab;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
        internal Action build;

        /// <summary>The top objects, those kept from earlier scenes included.</summary>
        public GameObject[] GetRootGameObjects()
        {
            return EngineLoop.roots.Where(r => r.inScene).ToArray();
        }
    }

    public static class SceneManager
    {
        internal static readonly List<Scene> Scenes = new List<Scene>();
        static Scene active;
        static Scene? pending;
        static readonly List<AsyncOperation> loading = new List<AsyncOperation>();

        /// <summary>For the host: a scene, built in code as its scene file would be.</summary>
        public static void Register(string name, int buildIndex, Action build)
        {
            Scenes.RemoveAll(s => s.buildIndex == buildIndex);
            Scenes.Add(new Scene { name = name, buildIndex = buildIndex, build = build });
        }

        public static Scene GetActiveScene() { return active; }

        /// <summary>The switch happens at the start of the next frame.</summary>
        public static void LoadScene(int buildIndex) { pending = Scenes.First(s => s.buildIndex == buildIndex); }
        public static void LoadScene(string name) { pending = Find(name); }

        public static AsyncOperation LoadSceneAsync(string name)
        {
            var op = new AsyncOperation { target = Find(name) };
            loading.Add(op);
            return op;
        }

        static Scene Find(string name)
        {
            foreach (Scene s in Scenes) if (s.name == name) return s;
            throw new ArgumentException("Scene '" + name + "' is not in the build");
        }

        /// <summary>Run by the frame loop: a load asked for, and the progress of async loads,
        /// which stop at 0.9 until allowSceneActivation.</summary>
        internal static void Advance()
        {
            foreach (AsyncOperation op in loading.ToList())
            {
                op.progress = Mathf.Min(0.9f, op.progress + 0.3f);
                if (op.progress >= 0.9f && op.allowSceneActivation)
                {
                    loading.Clear();
                    Switch(op.target);
                    op.progress = 1;
                    op.isDone = true;
                    return;
                }
            }
            if (pending is Scene next)
            {
                pending = null;
                loading.Clear();
                Switch(next);
            }
        }

        internal static void Switch(Scene scene)
        {
            foreach (GameObject go in EngineLoop.roots.ToList())
                if (!go.keptOnLoad && !go.isPrefab) go.DestroyNow();
            EngineLoop.invokes.RemoveAll(i => i.owner.destroyed);
            var before = new HashSet<GameObject>(EngineLoop.roots);
            active = scene;
            EngineLoop.building = true;
            try
            {
                scene.build();
            }
            finally
            {
                EngineLoop.building = false;
            }
            foreach (GameObject root in EngineLoop.roots.ToList())
                if (!before.Contains(root)) root.RunAwake();
        }

        internal static void Reset() { pending = null; loading.Clear(); }
    }
}
