// Stand-in for Unity's scene manager (namespace UnityEngine.SceneManagement): scenes come from the
// build settings that the start (host/) lists in Engine.scenes; a load happens at the next frame.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;

        /// <summary>The name is matched ignoring case, as Unity does.</summary>
        public static void LoadScene(string sceneName)
        {
            int index = Engine.scenes.FindIndex(s => string.Equals(s.name, sceneName, StringComparison.OrdinalIgnoreCase));
            if (index < 0) Engine.Error("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
            else LoadScene(index);
        }

        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.activeScene, name = Engine.scenes[Engine.activeScene].name };
    }
}
