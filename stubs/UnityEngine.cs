// Stand-in for the Unity engine, which cannot run here: not Unity, only the types and members that
// the game's scripts in src/ use, plus Engine, the host's side that the example and tests drive.
// It runs frames of fixed length, coroutines, forces with drag and in-memory PlayerPrefs. It leaves
// out rendering, sound output, gravity and collision detection: contacts and visibility are the
// host's messages, sent with GameObject.SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }

    public record struct Vector2(float x, float y);

    /// <summary>
    /// As record structs, vectors compare equal only when every field matches exactly, whereas
    /// Unity's Vector3 == treats vectors a tiny distance apart as equal.
    /// </summary>
    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 one => new(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
        public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => t >= 1 ? b : a + (b - a) * Mathf.Clamp01(t);
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var d = target - current;
            var length = MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
            return length <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / length);
        }
    }

    /// <summary>Holds a rotation as Euler angles; there is nothing here that turns vectors.</summary>
    public record struct Quaternion(Vector3 eulerAngles)
    {
        public static Quaternion identity => default;
        public static Quaternion Euler(float x, float y, float z) => new(new Vector3(x, y, z));
    }

    public record struct Color(float r, float g, float b, float a = 1)
    {
        public static Color red => new(1, 0, 0);
        public static Color green => new(0, 1, 0);
        public static Color blue => new(0, 0, 1);
        public static Color cyan => new(0, 1, 1);
        public static Color yellow => new(1, 0.92f, 0.016f);
        public static Color white => new(1, 1, 1);
        public static Color black => new(0, 0, 0);
        public static Color Lerp(Color a, Color b, float t)
        {
            t = Mathf.Clamp01(t);
            return new(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
        public static float Clamp01(float t) => Math.Clamp(t, 0, 1);
        public static float Lerp(float a, float b, float t) => t >= 1 ? b : a + (b - a) * Clamp01(t);
        public static float PingPong(float t, float length)
        {
            t -= MathF.Floor(t / (length * 2)) * length * 2;
            return length - Abs(t - length);
        }
    }

    public static class Random
    {
        static System.Random rng = new();
        public static void InitState(int seed) => rng = new System.Random(seed);
        public static int Range(int minInclusive, int maxExclusive) => maxExclusive > minInclusive ? rng.Next(minInclusive, maxExclusive) : minInclusive;
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)rng.NextDouble() * (maxInclusive - minInclusive);
    }

    public static class Time
    {
        public static float time;
        /// <summary>
        /// Every frame lasts exactly 1/60 s, and this value stays 1/60 inside FixedUpdate. Unity
        /// measures each frame and gives the fixed step there.
        /// </summary>
        public static float deltaTime = 1f / 60;
    }

    /// <summary>Each key keeps the type it was set with; reading it as the other type gives 0, as in the engine.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new();
        public static int GetInt(string key) => values.GetValueOrDefault(key) is int value ? value : 0;
        public static float GetFloat(string key) => values.GetValueOrDefault(key) is float value ? value : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>The host sets the touches and the key of the coming frame; Engine clears them after it.</summary>
    public static class Input
    {
        public static Touch[] touches = { };
        public static string key;
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetKeyDown(string name) => key == name;
    }

    /// <summary>
    /// The screen height is fixed at 1920 pixels, and setting vSyncCount or targetFrameRate changes
    /// nothing here: frame length never varies, unlike in Unity, where they pace frames.
    /// </summary>
    public static class Screen { public static int height = 1920; }
    public static class QualitySettings { public static int vSyncCount = 1; }
    public static class Application { public static int targetFrameRate = -1; }
    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

    public enum Space { World, Self }
    public enum ForceMode { Force }

    public class Object
    {
        public string name;
        public static void Destroy(Object obj) => Engine.doomed.Add(obj);
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => Engine.Copy(original, position, rotation);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool isStatic;
        public bool activeSelf = true;
        internal bool live = true;
        internal readonly List<Component> components = new();

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            Attach(new Transform());
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only flips the flag and sends neither OnEnable nor OnDisable, as Unity would. activeSelf
        /// is also a writable field here, while Unity's is read-only.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = Attach(new T());
            Engine.Awake(component);
            return component;
        }

        /// <summary>Calls the named method on every component that has one, as the engine and the host do.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var component in components.ToArray())
                Engine.Call(component, methodName, value);
        }

        internal T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal Component Clone() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        /// <summary>
        /// A plain world position: moving a parent leaves its children where they were, unlike
        /// Unity, where children move with their parent.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = new(1, 1, 1);
        public Vector3 eulerAngles;
        internal readonly List<Transform> children = new();
        Transform parentTransform;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Adds the angles whatever the Space, whereas Unity composes the rotation about local or
        /// world axes.
        /// </summary>
        public void Rotate(Vector3 eulers, Space relativeTo) => eulerAngles += eulers;
        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo) => Rotate(new Vector3(xAngle, yAngle, zAngle), relativeTo);
    }

    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        /// <summary>
        /// Returns nothing, unlike Unity's StartCoroutine, which returns a Coroutine handle.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void StopCoroutine(IEnumerator routine) => Engine.routines.RemoveAll(r => r.routine == routine);
        public void StopAllCoroutines() => Engine.routines.RemoveAll(r => r.owner == this);
    }

    public struct AnimatorStateInfo { }

    /// <summary>The engine calls OnStateExit on the behaviours of a state as the animator leaves it.</summary>
    public abstract class StateMachineBehaviour : Object
    {
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    /// <summary>Keeps its bools and triggers so they can be read; it plays no states.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> parameters = new();
        public void SetBool(string name, bool value) => parameters[name] = value;
        /// <summary>
        /// A trigger stays true until it is set otherwise. Unity clears a trigger once a transition
        /// uses it, and since no states play here, nothing clears it.
        /// </summary>
        public void SetTrigger(string name) => parameters[name] = true;
        public bool GetBool(string name) => parameters.GetValueOrDefault(name);
    }

    public class RuntimeAnimatorController : Object { }
    public class PhysicMaterial : Object { }
    public class Mesh : Object { }
    public class Texture : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
        public bool enableInstancing;
    }

    /// <summary>Each physics step its forces change its velocity, drag slows it and it moves; there is no gravity.</summary>
    public class Rigidbody : Component
    {
        public float drag;
        public Vector3 velocity;
        Vector3 force;

        public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) => force += new Vector3(x, y, z);

        internal void Step(float dt)
        {
            velocity = (velocity + force * dt) * Mathf.Clamp01(1 - drag * dt);
            force = default;
            transform.position += velocity * dt;
        }
    }

    public class Collider : Component { public bool isTrigger; }
    public class BoxCollider : Collider { public Vector3 size = new(1, 1, 1); }

    public class Collision
    {
        public Collider collider;
        public Collision(Collider collider) => this.collider = collider;
    }

    public class Renderer : Behaviour { public Material material; }

    public class MeshRenderer : Renderer
    {
        public bool receiveShadows = true;
        public Rendering.ShadowCastingMode shadowCastingMode = Rendering.ShadowCastingMode.On;
    }

    public class MeshFilter : Component { public Mesh sharedMesh; }
    public class Light : Behaviour { public Color color = Color.white; }

    public class ParticleSystem : Component
    {
        public bool isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    /// <summary>Plays nothing aloud: it only says whether it is playing.</summary>
    public class AudioSource : Behaviour
    {
        public bool playOnAwake;
        bool playing;
        public bool isPlaying => playing && enabled;
        public void Play() => playing = true;
        public void Pause() => playing = false;
        void Awake() => playing = playOnAwake;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForEndOfFrame { }

    /// <summary>
    /// The host's side of the stand-in: the scene's objects, the frame loop with its messages and
    /// coroutines, and the filling of fields that a scene file would hold.
    /// </summary>
    public static class Engine
    {
        const float fixedDeltaTime = 0.02f;
        public static readonly List<GameObject> objects = new();
        internal static readonly List<Routine> routines = new();
        internal static readonly List<Object> doomed = new();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new();
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static int frame, steps;
        static bool loading;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public float until;
            public int frame;
        }

        /// <summary>Starts afresh: no objects, no coroutines, time 0 and no input. PlayerPrefs stay.</summary>
        public static void Reset()
        {
            Clear();
            frame = steps = 0;
            Time.time = 0;
            Input.touches = new Touch[0];
            Input.key = null;
        }

        internal static void Clear()
        {
            foreach (var o in objects) o.live = false;
            objects.Clear();
            routines.Clear();
            doomed.Clear();
        }

        /// <summary>Loads a scene as its file would: the objects and their fields first, then Awake on each component.</summary>
        public static void Load(Action build)
        {
            Clear();
            loading = true;
            try { build(); }
            finally { loading = false; }
            foreach (var c in objects.SelectMany(o => o.components).ToList()) Call(c, "Awake");
        }

        /// <summary>Takes an object and its children out of the scene, so that it serves as a prefab and does not run.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.live = false;
            objects.Remove(go);
            foreach (var child in go.transform.children) Prefab(child.gameObject);
            return go;
        }

        /// <summary>Fills the named fields, private ones included, as a scene file fills them.</summary>
        public static T Set<T>(this T target, params (string name, object value)[] fields)
        {
            foreach (var (name, value) in fields)
                (target.GetType().GetField(name, Members) ?? throw new MissingFieldException(target.GetType().Name, name)).SetValue(target, value);
            return target;
        }

        /// <summary>Adds a component with its fields filled.</summary>
        public static T Add<T>(this GameObject go, params (string name, object value)[] fields) where T : Component, new()
        {
            var component = go.Attach(new T()).Set(fields);
            Awake(component);
            return component;
        }

        /// <summary>Runs the frames that fit in the given game time.</summary>
        public static void Run(float seconds)
        {
            for (int n = (int)MathF.Round(seconds / Time.deltaTime); n > 0; n--) Step();
        }

        /// <summary>One frame: FixedUpdate and the bodies each physics step, Start and Update, coroutines, then destruction.</summary>
        public static void Step()
        {
            frame++;
            Time.time = frame * Time.deltaTime;
            while ((steps + 1) * fixedDeltaTime <= Time.time + 1e-4f)
            {
                steps++;
                Each("FixedUpdate");
                foreach (var o in objects.ToArray())
                    if (o.live && o.activeInHierarchy) o.GetComponent<Rigidbody>()?.Step(fixedDeltaTime);
            }
            Each("Update");
            // Routines waiting on WaitForEndOfFrame resume here with the others, after Update,
            // while Unity resumes them after rendering.
            foreach (var r in routines.ToArray())
                if (routines.Contains(r) && r.frame < frame && Time.time + 1e-4f >= r.until && Runs(r.owner.gameObject))
                    Resume(r);
            foreach (var o in doomed.ToArray()) Remove(o);
            doomed.Clear();
            Input.touches = new Touch[0];
            Input.key = null;
        }

        static bool Runs(GameObject go) => go.live && go.activeInHierarchy;

        static void Each(string message)
        {
            foreach (var b in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
            {
                if (!Runs(b.gameObject) || !b.enabled || !b.gameObject.components.Contains(b)) continue;
                if (!b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
                Call(b, message);
            }
        }

        internal static void Awake(Component c)
        {
            // Awake runs at once even on an inactive object, whereas Unity waits until the object
            // is first active.
            if (!loading) Call(c, "Awake");
        }

        internal static void Call(Component c, string name, object value = null)
        {
            var type = c.GetType();
            if (!methods.TryGetValue((type, name), out var method))
            {
                for (var t = type; method == null && t != null; t = t.BaseType) method = t.GetMethod(name, Members | BindingFlags.DeclaredOnly);
                methods[(type, name)] = method;
            }
            method?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var r = new Routine { owner = owner, routine = routine };
            routines.Add(r);
            Resume(r);
        }

        // null, 0 and WaitForEndOfFrame wait one frame; WaitForSeconds waits game time.
        static void Resume(Routine r)
        {
            if (!r.routine.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            r.frame = frame;
            r.until = r.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
        }

        static void Remove(Object o)
        {
            if (o is GameObject go)
            {
                foreach (var child in go.transform.children.ToArray()) Remove(child.gameObject);
                go.live = false;
                objects.Remove(go);
                routines.RemoveAll(r => r.owner.gameObject == go);
            }
            else if (o is Component c)
            {
                c.gameObject.components.Remove(c);
                routines.RemoveAll(r => r.owner == c);
            }
        }

        /// <summary>Copies an object with its children and components; references inside it point to the copy.</summary>
        internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var copy = Clone(original, position - original.transform.position, map);
            copy.transform.eulerAngles = rotation.eulerAngles;
            var copies = map.Values.OfType<Component>().ToList();
            foreach (var c in copies)
                foreach (var field in c.GetType().GetFields(Members))
                    if (field.GetValue(c) is object value && map.TryGetValue(value, out var mapped)) field.SetValue(c, mapped);
            foreach (var c in copies) Awake(c);
            return copy;
        }

        static GameObject Clone(GameObject original, Vector3 offset, Dictionary<object, object> map)
        {
            var go = new GameObject(original.name + "(Clone)") { tag = original.tag, isStatic = original.isStatic, activeSelf = original.activeSelf };
            map[original] = go;
            map[original.transform] = go.transform;
            go.transform.position = original.transform.position + offset;
            go.transform.localScale = original.transform.localScale;
            go.transform.eulerAngles = original.transform.eulerAngles;
            foreach (var c in original.components.Skip(1))
            {
                var k = go.Attach(c.Clone());
                if (k is MonoBehaviour b) b.started = false;
                map[c] = k;
            }
            foreach (var child in original.transform.children)
                Clone(child.gameObject, offset, map).transform.parent = go.transform;
            return go;
        }
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
        public Color color;
    }

    public class RawImage : Behaviour { }
    public class Button : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; }

    /// <summary>Loading a scene drops the current scene's objects; the host builds the next one.</summary>
    public static class SceneManager
    {
        static string active;
        public static Scene GetActiveScene() => new() { name = active };

        public static void LoadScene(string sceneName)
        {
            // The scene is dropped at once and nothing is loaded in its place. Unity finishes
            // loading in the next frame and builds the scene from its file.
            Engine.Clear();
            active = sceneName;
        }
    }
}
