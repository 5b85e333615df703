// Stand-in for the engine's UnityEngine.SceneManagement: LoadScene destroys the roots of the active scene
// (not the DontDestroyOnLoad ones) and makes a new empty scene of that name active; the host creates what
// the scene file would hold, on sceneLoaded. Scene files are not written.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    internal class SceneData
    {
        public string name;
        public int buildIndex;
    }

    public struct Scene
    {
        internal readonly SceneData m_Data;

        internal Scene(SceneData data) { m_Data = data; }

        public string name { get { return m_Data == null ? null : m_Data.name; } }
        public int buildIndex { get { return m_Data == null ? -1 : m_Data.buildIndex; } }
        public bool IsValid() { return m_Data != null; }

        public GameObject[] GetRootGameObjects()
        {
            var roots = new List<GameObject>();
            foreach (GameObject go in GameObject.s_All)
                if (go.transform.parent == null && go.m_Scene == m_Data) roots.Add(go);
            return roots.ToArray();
        }
    }

    public static class SceneManager
    {
        static readonly List<string> s_Names = new List<string>();
        internal static SceneData Active = new SceneData { name = "", buildIndex = -1 };
        internal static readonly SceneData DontDestroyScene = new SceneData { name = "DontDestroyOnLoad", buildIndex = -1 };

        /// <summary>Raised after a scene has become active, as the engine does once it has loaded.</summary>
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() { return new Scene(Active); }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
                foreach (GameObject root in new Scene(Active).GetRootGameObjects()) Object.DestroyImmediate(root);
            if (!s_Names.Contains(sceneName)) s_Names.Add(sceneName);
            Active = new SceneData { name = sceneName, buildIndex = s_Names.IndexOf(sceneName) };
            sceneLoaded?.Invoke(new Scene(Active), mode);
        }

        /// <summary>Scenes load one at a time here, and the only loaded scene cannot be unloaded, as in the engine.</summary>
        public static bool UnloadScene(int sceneBuildIndex) { return false; }
    }
}
