// Stand-in for the engine's scene manager and pointer events. A scene switch waits for the end of
// the current frame; the pointer's press and release reach Input in the next frame.
using UnityEngine;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.pendingScene = sceneName;
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            LoadScene(sceneName);
        }
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Where the host reports the pointer, in screen pixels.
    /// </summary>
    public static class PointerInput
    {
        public static void Press(Vector3 at)
        {
            Input.Point(at, true);
        }

        public static void Release(Vector3 at)
        {
            Input.Point(at, false);
        }
    }
}
