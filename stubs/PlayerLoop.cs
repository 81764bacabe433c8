// Stand-in for the Unity player, not the real engine: the build's list of scenes, and the loop that runs
// frames and sends the messages that Unity sends. The start fills the scene list and drives the loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        /// <summary>The build's scenes by number: each builds its objects in code.</summary>
        public static readonly List<Action> scenes = new List<Action>();
        /// <summary>The loaded scene's root objects.</summary>
        public static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static int? sceneToLoad;
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float resumeAt)> coroutines = new List<(MonoBehaviour, IEnumerator, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static bool loading;

        /// <summary>
        /// One frame: Start for behaviours not started yet, Update on active objects, coroutines whose wait
        /// has passed, then what the end of the frame does (destroyed objects go, a scene loads).
        /// </summary>
        public static void Frame()
        {
            List<MonoBehaviour> live = Behaviours(roots);
            foreach (MonoBehaviour behaviour in live)
            {
                if (behaviour.started || !behaviour.gameObject.activeInHierarchy) continue;
                behaviour.started = true;
                Invoke(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in live)
            {
                if (behaviour.gameObject.activeInHierarchy) Invoke(behaviour, "Update");
            }
            Time.frameCount++;
            foreach (var coroutine in coroutines.ToArray())
            {
                if (!coroutine.owner.gameObject.activeInHierarchy) coroutines.Remove(coroutine);
                else if (coroutine.resumeAt <= Time.time)
                {
                    coroutines.Remove(coroutine);
                    StartCoroutine(coroutine.owner, coroutine.routine);
                }
            }
            foreach (GameObject go in destroyed)
            {
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                else roots.Remove(go);
            }
            destroyed.Clear();
            if (sceneToLoad is int scene)
            {
                sceneToLoad = null;
                roots.Clear();
                coroutines.Clear();
                loading = true;
                scenes[scene]();
                loading = false;
                Send(roots, "Awake");
            }
        }

        /// <summary>Runs the frames of that much game time.</summary>
        public static void Run(float seconds)
        {
            for (int i = Mathf.RoundToInt(seconds / Time.deltaTime); i > 0; i--) Frame();
        }

        /// <summary>The player quits: OnApplicationQuit goes to the scene's active behaviours.</summary>
        public static void Quit()
        {
            Send(roots, "OnApplicationQuit");
        }

        internal static void Send(IEnumerable<GameObject> from, string message)
        {
            if (loading) return;
            foreach (MonoBehaviour behaviour in Behaviours(from)) Invoke(behaviour, message);
        }

        /// <summary>Runs the routine to its next yield; a WaitForSeconds resumes it after that much game time.</summary>
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                float wait = routine.Current is WaitForSeconds delay ? delay.seconds : 0;
                coroutines.Add((owner, routine, Time.time + wait));
            }
        }

        /// <summary>The behaviours on the active objects under these roots, in the hierarchy's order.</summary>
        static List<MonoBehaviour> Behaviours(IEnumerable<GameObject> from)
        {
            var found = new List<MonoBehaviour>();
            foreach (GameObject go in from) Collect(go, found);
            return found;
        }

        static void Collect(GameObject go, List<MonoBehaviour> found)
        {
            if (!go.activeSelf) return;
            foreach (Component component in go.components)
            {
                if (component is MonoBehaviour behaviour) found.Add(behaviour);
            }
            foreach (Transform child in go.transform.children) Collect(child.gameObject, found);
        }

        /// <summary>As in Unity, an exception in a message is logged and the loop goes on.</summary>
        static void Invoke(MonoBehaviour behaviour, string message)
        {
            var key = (behaviour.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo method))
            {
                messages[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            }
            try
            {
                method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
            }
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        internal static long frameCount;
        /// <summary>Unity's default.</summary>
        public static float fixedDeltaTime = 0.02f;
        /// <summary>Every frame is 0.02 s of game time.</summary>
        public static float deltaTime => 0.02f;
        public static float time => frameCount * deltaTime;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame the scene's objects go and scene number sceneBuildIndex is built.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            PlayerLoop.sceneToLoad = sceneBuildIndex;
        }
    }
}
