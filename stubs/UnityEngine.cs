// A plain stand-in for the Unity engine: what src/ calls, and in Engine the frame loop.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        // The open scene's components, and coroutines with the time each resumes at.
        public static List<Component> all = new();
        public static List<(IEnumerator it, float at)> routines = new();

        // Calls a method by name, as the engine calls Start or OnTriggerEnter.
        public static void Send(Component c, string method, params object[] args) =>
            c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);

        // Runs a routine up to its next yield.
        public static void Resume(IEnumerator it)
        {
            routines.RemoveAll(r => r.it == it);
            if (it.MoveNext())
                routines.Add((it, Time.time + ((it.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (var b in all.OfType<MonoBehaviour>().Where(b => b.enabled).ToList())
            {
                if (!b.started)
                    Send(b, "Start");
                b.started = true;
                Send(b, "Update");
            }
            foreach (var r in routines.Where(r => r.at <= Time.time).ToList())
                Resume(r.it);
        }
    }

    public class GameObject
    {
        public string name, tag = "Untagged";
        public readonly Transform transform;
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            Engine.all.Add(c);
            Engine.Send(c, "Awake");
            return c;
        }
        public T GetComponent<T>() => Engine.all.Where(c => c.gameObject == this).OfType<T>().FirstOrDefault();
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.tag == tag;
    }

    public class Behaviour : Component { public bool enabled = true; }
    public class Collider : Component { }
    public class MonoBehaviour : Behaviour
    {
        public bool started;
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
    }

    public record WaitForSeconds(float seconds);

    public static class Time { public static float deltaTime, time; }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Log(message);
    }

    /// <summary>
    /// Quit only sets a flag here, while Unity's Quit closes the running player.
    /// </summary>
    public static class Application { public static bool quitRequested; public static void Quit() => quitRequested = true; }

    public static class Input
    {
        public static Dictionary<string, float> axes = new();
        /// <summary>
        /// An axis that was never set gives 0 here, while Unity throws for an axis that is not set
        /// up.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 zero => default;
        public static Vector3 up => new(0, 1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
        public static Vector3 Cross(Vector3 a, Vector3 b) => new(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        public void Normalize()
        {
            // A zero vector stays zero.
            float m = MathF.Sqrt(x * x + y * y + z * z);
            if (m > 0)
                this = this * (1 / m);
        }
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    // A rotation, kept as the world directions of its local axes.
    public record struct Quaternion(Vector3 right, Vector3 up, Vector3 forward)
    {
        public static Quaternion identity => new(new(1, 0, 0), Vector3.up, new(0, 0, 1));
        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            forward.Normalize();
            var right = Vector3.Cross(upwards, forward);
            right.Normalize();
            return new(right, Vector3.Cross(forward, right), forward);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 TransformDirection(Vector3 d) => rotation.right * d.x + rotation.up * d.y + rotation.forward * d.z;
    }

    // Moves without collisions.
    public class CharacterController : Component { public void Move(Vector3 motion) => transform.position += motion; }

    public enum FFTWindow { BlackmanHarris }
    public class AudioSource : Behaviour
    {
        // The playing music's spectrum.
        public float[] spectrum = new float[8192];
        public bool isPlaying;
        // A disabled source does not play.
        public void Play() => isPlaying = enabled;
        /// <summary>
        /// Copies the stored spectrum and ignores channel and window, where Unity analyses the
        /// audio that is playing.
        /// </summary>
        public void GetSpectrumData(float[] samples, int channel, FFTWindow window) => Array.Copy(spectrum, samples, samples.Length);
    }

    public struct AnimatorStateInfo { }
    public class StateMachineBehaviour { public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { } }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new();
        public readonly List<StateMachineBehaviour> behaviours = new();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
        /// <summary>
        /// Ignores stateName and calls OnStateEnter on every behaviour at once, while Unity calls
        /// the entered state's own behaviours during its update.
        /// </summary>
        public void Play(string stateName) => behaviours.ForEach(b => b.OnStateEnter(this, default, 0));
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string loadedScene;
        // A plain load drops the objects of the scene that was open.
        public static void LoadScene(string sceneName)
        {
            // The switch and the clearing happen at once, whereas Unity completes a LoadScene in
            // the next frame.
            loadedScene = sceneName;
            Engine.all.Clear();
            Engine.routines.Clear();
        }
    }
}

namespace UnityEngine.Rendering { }
