// Stand-in for Unity's SceneManager, uGUI's Button and TextMeshPro's TMP_Text, written for this project:
// not their code, only what the game's scripts call.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.nextScene = sceneName;
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public bool interactable = true;
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Component
    {
        public string text;
    }
}

namespace UnityEngine.Assertions.Comparers
{
    public class FloatComparer
    {
    }
}
