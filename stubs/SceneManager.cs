// A plain stand-in for the engine's scene loading: the scene's objects and its build list.

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static List<GameObject> objects = new();
    public static Dictionary<int, Action> scenes = new();

    public static void LoadScene(int sceneBuildIndex)
    {
        objects.Clear();
        scenes[sceneBuildIndex]();
    }
}
