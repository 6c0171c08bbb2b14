// Stand-in for the Unity engine, written for this project: scene loading. A scene is built by the
// code that the host registered under its name; the load takes effect at the end of the frame.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            World.pendingScene = World.sceneNames[sceneBuildIndex];
        }

        public static void LoadScene(string sceneName)
        {
            World.pendingScene = sceneName;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation op = new AsyncOperation(sceneName);
            World.loading.Add(op);
            return op;
        }
    }
}
