// Stand-in for Unity's scene management (UnityEngine.SceneManagement), written from what the game's
// scripts call. The scenes are the ones the host hands to Engine.Scenes, in build order; a load takes
// effect at the end of the current frame or host command.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = Engine.Scenes[Engine.ActiveScene].name, buildIndex = Engine.ActiveScene };

        public static void LoadScene(string sceneName) =>
            LoadScene(System.Array.FindIndex(Engine.Scenes, s => s.name == sceneName), sceneName);

        public static void LoadScene(int sceneBuildIndex) => LoadScene(sceneBuildIndex, sceneBuildIndex.ToString());

        static void LoadScene(int index, string asked)
        {
            if (index >= 0 && index < Engine.Scenes.Length) Engine.pendingScene = index;
            else System.Console.WriteLine("Error: scene " + asked + " is not in the build");
        }
    }
}
