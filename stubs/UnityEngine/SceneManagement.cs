// Stand-in for UnityEngine.SceneManagement (not Unity): scenes are the host's builds in PlayerLoop.
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name => PlayerLoop.sceneName;

        public GameObject[] GetRootGameObjects() => PlayerLoop.objects.Where(o => o.transform.parent == null).ToArray();
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene();

        /// <summary>The scene opens at the end of the frame; only Single loads are made.</summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => PlayerLoop.nextScene = sceneName;
    }
}
