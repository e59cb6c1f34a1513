// Stand-in for Unity's scene loading, not Unity's code: the members that the game's scripts in
// src/ use, with this game's build order of scenes. See README.md.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>The build's scene order, for loads by index.</summary>
        static readonly string[] build = new[] { "mainmenu", "carselection", "levelselection", "level01", "level02" }
            .Concat(Enumerable.Range(3, 19).Select(level => "level" + level)).ToArray();
        static int active;

        public static Scene GetActiveScene() => new Scene { name = build[active], buildIndex = active };

        public static void LoadScene(string sceneName) => Load(Array.IndexOf(build, sceneName), sceneName);
        public static void LoadScene(int sceneBuildIndex) => Load(sceneBuildIndex, sceneBuildIndex);

        /// <summary>Destroys every object of the current scene and makes the asked one active.</summary>
        static void Load(int index, object asked)
        {
            if (index < 0 || index >= build.Length)
            {
                Debug.Log($"Scene '{asked}' couldn't be loaded: it is not in the build");
                return;
            }
            Engine.Unload();
            active = index;
        }
    }
}
