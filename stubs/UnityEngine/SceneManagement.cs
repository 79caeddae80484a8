// Plain stand-in for UnityEngine.SceneManagement: one scene holding every live object; loading another does nothing and is done at once.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public GameObject[] GetRootGameObjects() => PlayerLoop.Roots();
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => default;
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => new AsyncOperation();
    }
}
