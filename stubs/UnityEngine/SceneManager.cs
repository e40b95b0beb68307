// Stand-in for the Unity engine: SceneManager and AsyncOperation. There are no scene files: a load
// calls the host's sceneRequested hook, which builds the new scene's objects; the old scene's root
// objects (all but DontDestroyOnLoad ones) are destroyed at the end of the frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get { return true; } }
        public float progress { get { return 1f; } }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Set by the host: called with the scene name each time the code loads a scene.</summary>
        public static System.Action<string> sceneRequested;

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            LoadScene(sceneName);
            return new AsyncOperation();
        }

        public static void LoadScene(string sceneName)
        {
            List<GameObject> old = Engine.SceneRoots();
            if (sceneRequested != null)
                sceneRequested(sceneName);
            foreach (GameObject go in old)
                Object.Destroy(go);
        }
    }
}

namespace UnityEngine.Scripting
{
}

namespace UnityEngine.UI
{
}
