// A plain stand-in for the Unity engine, not Unity: scene loading by build index, made at the
// end of the frame by the PlayerLoop.
namespace UnityEngine.SceneManagement;

public struct Scene
{
    public int buildIndex;
}

public static class SceneManager
{
    public static void LoadScene(int sceneBuildIndex) => PlayerLoop.nextScene = sceneBuildIndex;
    public static Scene GetActiveScene() => new Scene { buildIndex = PlayerLoop.activeScene };
}
