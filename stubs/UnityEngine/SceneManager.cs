// Stand-in for the Unity engine (not Unity itself): SceneManager only records the scene asked for.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The host reads which scene the game loaded last.</summary>
        public static string loadedSceneName;

        public static void LoadScene(string sceneName)
        {
            loadedSceneName = sceneName;
        }
    }
}
