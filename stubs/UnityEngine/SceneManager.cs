// Stand-in for Unity's SceneManager: the engine is not rebuilt here; the host builds the scene
// named in each sceneLoaded call.
using System;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static event Action<string> sceneLoaded;

    public static void LoadScene(string sceneName)
    {
        sceneLoaded?.Invoke(sceneName);
    }
}
