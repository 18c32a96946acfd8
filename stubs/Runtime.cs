// Stand-in for UnityEngine's runtime services that the scripts call: Time, Input, Application,
// Resources, Debug and the coroutine yield instructions. The host sets input and registers prefabs.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        static double scaledTime;
        static double realTime;

        public static float timeScale { get; set; } = 1f;
        public static float deltaTime { get; private set; }
        public static float time => (float)scaledTime;
        internal static double timeAsDouble => scaledTime;
        public static float realtimeSinceStartup => (float)realTime;

        internal static void Advance()
        {
            // deltaTime is always the fixed Engine.FrameTime times timeScale, and
            // realtimeSinceStartup grows by that same fixed step, whereas Unity measures the real
            // time each frame takes.
            deltaTime = Engine.FrameTime * timeScale;
            scaledTime += deltaTime;
            realTime += Engine.FrameTime;
        }

        internal static void Reset()
        {
            scaledTime = realTime = 0;
            deltaTime = 0;
            timeScale = 1f;
        }
    }

    /// <summary>Input as the host gives it: touches in screen pixels (1920x1080), keys, the mouse.</summary>
    public static class Input
    {
        static readonly List<Touch> touchList = new List<Touch>();
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static bool mouseHeld;

        public static Touch[] touches => touchList.ToArray();
        public static int touchCount => touchList.Count;
        public static Vector3 mousePosition { get; private set; }
        public static Touch GetTouch(int index) => touchList[index];
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        /// <summary>
        /// Only button 0 is tracked and any other button reads false, whereas Unity reports each
        /// mouse button.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;

        public static void TouchDown(int fingerId, float x, float y)
        {
            touchList.RemoveAll(t => t.fingerId == fingerId);
            touchList.Add(new Touch { fingerId = fingerId, position = new Vector2(x, y), phase = TouchPhase.Began });
            mousePosition = new Vector3(x, y, 0);
        }

        public static void TouchMove(int fingerId, float x, float y) => Change(fingerId, TouchPhase.Moved, new Vector2(x, y));

        public static void TouchUp(int fingerId)
        {
            int i = touchList.FindIndex(t => t.fingerId == fingerId);
            if (i >= 0) Change(fingerId, TouchPhase.Ended, touchList[i].position);
        }

        static void Change(int fingerId, TouchPhase phase, Vector2 position)
        {
            int i = touchList.FindIndex(t => t.fingerId == fingerId);
            if (i < 0) return;
            Touch t = touchList[i];
            t.deltaPosition = position - t.position;
            t.position = position;
            t.phase = phase;
            touchList[i] = t;
            mousePosition = new Vector3(position.x, position.y, 0);
        }

        public static void PressKey(KeyCode key) => keysDown.Add(key);
        public static void SetMouseButton(bool held) => mouseHeld = held;

        internal static void EndFrame()
        {
            touchList.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
            for (int i = 0; i < touchList.Count; i++)
            {
                Touch t = touchList[i];
                t.phase = TouchPhase.Stationary;
                t.deltaPosition = new Vector2(0, 0);
                touchList[i] = t;
            }
            keysDown.Clear();
        }

        internal static void Reset()
        {
            touchList.Clear();
            keysDown.Clear();
            mouseHeld = false;
            mousePosition = Vector3.zero;
        }
    }

    public static class Application
    {
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();

        public static int loadedLevel { get; internal set; }
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;

        /// <summary>The level is loaded at the start of the next frame, as in the engine.</summary>
        public static void LoadLevel(int index) => Engine.RequestLoad(index);

        /// <summary>Progress rises a step each frame; once done, the level loads the next frame.</summary>
        public static AsyncOperation LoadLevelAsync(int index)
        {
            var operation = new AsyncOperation { level = index };
            loads.Add(operation);
            return operation;
        }

        internal static void AdvanceLoads()
        {
            foreach (AsyncOperation operation in loads.ToList())
            {
                // Progress climbs a fixed 0.3 a frame, reading 0.3, 0.6 and 0.9, then is clamped
                // to 1 on the fourth frame, whereas Unity's progress follows the actual load.
                operation.progress = Mathf.Min(1f, operation.progress + 0.3f);
                if (operation.progress < 1f) continue;
                operation.isDone = true;
                loads.Remove(operation);
                Engine.RequestLoad(operation.level);
            }
        }
    }

    public class YieldInstruction { }

    public sealed class AsyncOperation : YieldInstruction
    {
        internal int level;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal bool done;
        internal Coroutine waitingFor;
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        public static Object Load(string path) => prefabs.TryGetValue(path, out GameObject prefab) ? prefab : null;

        /// <summary>The host registers each prefab under the name that Resources.Load asks for.</summary>
        public static GameObject Register(string name, GameObject prefab) => prefabs[name] = Engine.Prefab(prefab);
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.LogHandler(message == null ? "Null" : message.ToString());

        public static void LogError(object message)
        {
            // A null message throws here on ToString, whereas Unity logs it as Null.
            Engine.errors.Add(message.ToString());
            Engine.LogHandler("Error: " + message);
        }

        /// <summary>
        /// Draws nothing, whereas Unity shows the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawRay(Vector3 start, Vector3 direction) { }
    }
}
