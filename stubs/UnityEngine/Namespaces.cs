// Stand-in for the Unity engine: scene management, navigation, web requests and events.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public static class SceneManager
    {
        public static event Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;
        internal static void RaiseSceneLoaded(string name) { sceneLoaded?.Invoke(new Scene { name = name }, LoadSceneMode.Single); }
        internal static void ForgetListeners() { sceneLoaded = null; }

        public static void LoadScene(string sceneName) { Host.RequestLoad(new AsyncOperation { sceneName = sceneName }); }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var operation = new AsyncOperation { sceneName = sceneName };
            Host.RequestLoad(operation);
            return operation;
        }

        public static Scene GetActiveScene() { return new Scene { name = Host.activeScene }; }
    }
}

namespace UnityEngine.AI
{
    public sealed class NavMeshAgent : Behaviour
    {
        internal float speed = 3.5f;
        internal Vector3? destination;

        /// <summary>
        /// Always returns true and only stores the point, with no navmesh or path check, whereas
        /// Unity's returns false when the request cannot be made.
        /// </summary>
        public bool SetDestination(Vector3 target) { destination = target; return true; }

        // Walks straight toward the destination on the agent's own height.
        internal void Walk(float delta)
        {
            if (destination == null) return;
            var here = transform.position;
            var goal = new Vector3(destination.Value.x, here.y, destination.Value.z);
            var way = goal - here;
            float step = speed * delta;
            if (way.magnitude <= step) { transform.position = goal; destination = null; }
            else transform.position = here + way.normalized * step;
        }
    }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        string uri;
        public static UnityWebRequest Get(string uri) { return new UnityWebRequest { uri = uri }; }
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            // Reads the URI synchronously as a local file path and returns an operation that is
            // already done, whereas Unity sends a network request that finishes later.
            downloadHandler = new DownloadHandler { text = File.ReadAllText(uri) };
            return new UnityWebRequestAsyncOperation { isDone = true };
        }
        public DownloadHandler downloadHandler { get; private set; }
    }

    public class DownloadHandler
    {
        public string text { get; internal set; }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation { }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public abstract class UnityEventBase
    {
        internal readonly List<UnityAction> calls = new List<UnityAction>();
        public void RemoveAllListeners() { calls.Clear(); }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { calls.Add(call); }
        public void Invoke() { foreach (var call in calls.ToArray()) call(); }
    }
}
