// Stand-in for UnityEngine.SceneManagement: LoadScene takes effect at the frame's edge, destroys what
// DontDestroyOnLoad does not keep and lets the host build the new scene (EngineHost.scenes).
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { EngineHost.pendingScene = sceneName; }
        public static Scene GetActiveScene() { return new Scene { name = EngineHost.activeScene }; }
    }
}
