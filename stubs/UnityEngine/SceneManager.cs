// Stand-in for Unity's engine, not Unity: scenes are builders that the host registers by build index.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        private static readonly List<Scene> _scenes = new List<Scene>();
        private static readonly List<Action> _builders = new List<Action>();
        private static Scene _active;
        private static int _pending = -1;
        internal static bool building;

        public static event Action<Scene> sceneUnloaded;

        // The host registers each scene in build order; the builder makes its objects.
        public static void AddScene(string name, Action build)
        {
            _scenes.Add(new Scene { buildIndex = _scenes.Count, name = name });
            _builders.Add(build);
        }

        // Takes effect at the end of the frame.
        public static void LoadScene(int sceneBuildIndex) => _pending = sceneBuildIndex;

        public static void LoadScene(string sceneName) => _pending = _scenes.FindIndex(s => s.name == sceneName);

        public static Scene GetActiveScene() => _active;

        // Every object not kept is destroyed, sceneUnloaded is raised with the old scene, the new
        // one is built, then woken.
        public static void ApplyPendingLoad()
        {
            if (_pending < 0)
                return;
            Scene unloaded = _active;
            _active = _scenes[_pending];
            _pending = -1;
            foreach (var go in GameObject.all.ToArray())
                if (!go.kept)
                    Object.Destroy(go);
            sceneUnloaded?.Invoke(unloaded);
            Console.WriteLine($"scene: {_active.buildIndex} {_active.name}");
            building = true;
            _builders[_active.buildIndex]();
            building = false;
            MonoBehaviour.WakeAll();
        }
    }
}
