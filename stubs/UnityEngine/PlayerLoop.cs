// Stands in for the Unity engine's player loop and scene loading. Scenes are not files here: the
// host registers a builder for each name, which lays the scene out.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();

        /// <summary>
        /// One frame: Start on each new behaviour, then FixedUpdate, Update and the coroutines.
        /// </summary>
        public static void Frame()
        {
            Time.time += Time.deltaTime;
            Each(b => !b.started, b =>
            {
                b.started = true;
                b.Call("Start");
            });
            Each(b => b.started, b => b.Call("FixedUpdate"));
            Each(b => b.started, b => b.Call("Update"));
            Each(b => b.started, b => b.RunCoroutines());
        }

        /// <summary>
        /// The app goes to the background (true) or comes back (false).
        /// </summary>
        public static void Pause(bool pause)
        {
            Each(b => true, b => b.Call("OnApplicationPause", pause));
        }

        /// <summary>
        /// The app ends: every object goes, those kept over scene loads too.
        /// </summary>
        public static void Quit()
        {
            objects.ToList().ForEach(Object.Destroy);
        }

        static void Each(Func<MonoBehaviour, bool> which, Action<MonoBehaviour> act)
        {
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (!behaviour.destroyed && behaviour.gameObject.activeSelf && which(behaviour))
                {
                    act(behaviour);
                }
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> s_Builders = new Dictionary<string, Action>();

        public static void AddScene(string sceneName, Action build)
        {
            s_Builders[sceneName] = build;
        }

        /// <summary>
        /// Everything not kept with DontDestroyOnLoad goes, then the named scene is laid out.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            PlayerLoop.objects.Where(o => !o.kept).ToList().ForEach(Object.Destroy);
            s_Builders[sceneName]();
        }
    }
}
