// A plain stand-in for the Unity engine, the host that the game's scripts in src/ were written for.
// It holds only what src/ calls, plus the few host-side members (Host, Input's held buttons and
// keys, Collider2D.radius) with which a program builds a scene in code and runs its frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

    /// <summary>The host's part: the scene's objects, the frame loop and what a player would see or hear.</summary>
    public static class Host {
        public static List<GameObject> objects = new List<GameObject>();
        /// <summary>Sounds played, animator triggers, GUI text, levels loaded and quit, in order.</summary>
        public static List<string> events = new List<string>();
        public static string levelToLoad;
        public static bool quit;
        public static float time;
        static List<(MonoBehaviour behaviour, float due, string method)> invokes = new List<(MonoBehaviour, float, string)>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Empties the scene for the next level to be built.</summary>
        public static void Clear() {
            objects.Clear();
            invokes.Clear();
            touching.Clear();
            levelToLoad = null;
        }

        internal static void Invoke(MonoBehaviour behaviour, string method, float seconds) {
            invokes.Add((behaviour, time + seconds, method));
        }

        /// <summary>Calls the named message on the component's class or its nearest base class that declares it.</summary>
        internal static void Send(Component component, string name, object value = null) {
            MethodInfo method;
            var key = (component.GetType(), name);
            if (!methods.TryGetValue(key, out method)) {
                for (Type type = key.Item1; method == null && type != null; type = type.BaseType) {
                    method = type.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                }
                methods[key] = method;
            }
            if (method != null) {
                method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
            }
        }

        static List<Component> Live() {
            return objects.Where(o => !o.destroyed).SelectMany(o => o.components).ToList();
        }

        /// <summary>One frame of the given length: Awake, Start, physics, Update, due Invokes, OnGUI.</summary>
        public static void Frame(float length) {
            Time.deltaTime = length * Time.timeScale;
            time += Time.deltaTime;
            for (int i = 0; i < objects.Count; ++i) {
                foreach (Component c in objects[i].components.ToArray()) {
                    if (!c.awake && c.alive) { c.awake = true; Send(c, "Awake"); }
                }
            }
            for (int i = 0; i < objects.Count; ++i) {
                foreach (Component c in objects[i].components.ToArray()) {
                    if (!c.started && c.alive) { c.started = true; Send(c, "Start"); }
                }
            }
            Physics();
            foreach (Component c in Live()) {
                if (c.started && c.alive) Send(c, "Update");
            }
            foreach (var due in invokes.Where(i => i.due <= time).ToList()) {
                invokes.Remove(due);
                if (due.behaviour.alive) Send(due.behaviour, due.method);
            }
            foreach (Component c in Live()) {
                if (c.started && c.alive) Send(c, "OnGUI");
            }
            objects.RemoveAll(o => o.destroyed);
        }

        static void Physics() {
            foreach (Rigidbody2D body in Live().OfType<Rigidbody2D>()) {
                // Velocity changes only by added force and drag here; no gravity is applied,
                // unlike Unity, where a Rigidbody2D falls at its default gravityScale of 1.
                body.velocity = (body.velocity + body.force * Time.deltaTime) * (1 / (1 + body.drag * Time.deltaTime));
                body.angularVelocity += body.torque * Time.deltaTime;
                body.angle += body.angularVelocity * Time.deltaTime;
                body.force = Vector2.zero;
                body.torque = 0;
                body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
                body.transform.rotation = Quaternion.AngleAxis(body.angle, Vector3.forward);
            }
            List<Collider2D> colliders = Live().OfType<Collider2D>().ToList();
            for (int i = 0; i < colliders.Count; ++i) {
                for (int j = i + 1; j < colliders.Count; ++j) {
                    Collider2D a = colliders[i], b = colliders[j];
                    // Every pair of overlapping circles gets OnTriggerEnter2D in this stub, with
                    // no Rigidbody2D or trigger flag needed, unlike Unity, which sends it only
                    // when one collider is a trigger and one of the pair has a Rigidbody2D.
                    bool overlap = Vector2.Distance(a.transform.position, b.transform.position) < a.radius + b.radius;
                    if (!overlap || !a.alive || !b.alive) {
                        touching.Remove((a, b));
                    } else if (touching.Add((a, b))) {
                        foreach (Component c in a.gameObject.components.ToArray()) if (b.alive) Send(c, "OnTriggerEnter2D", b);
                        foreach (Component c in b.gameObject.components.ToArray()) if (a.alive) Send(c, "OnTriggerEnter2D", a);
                    }
                }
            }
        }
    }

    public class Object {
        public string name;

        /// <summary>
        /// Unlike Unity, which copies the whole hierarchy and runs Awake during Instantiate, this
        /// stub takes only a GameObject, copies its own components field by field, and leaves Awake
        /// and Start to the next Host.Frame.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            foreach (Component c in source.components) {
                Component clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                clone.awake = clone.started = false;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static void Destroy(Object obj) {
            GameObject gameObject = obj as GameObject;
            if (gameObject != null) {
                gameObject.destroyed = true;
            } else if (obj != null) {
                Component component = (Component)obj;
                component.destroyed = true;
                // A destroyed component leaves its object's list at once, so GetComponent stops
                // finding it in the same frame, while Unity delays actual destruction until after
                // the current Update loop.
                component.gameObject.components.Remove(component);
            }
        }

        public static T FindObjectOfType<T>() where T : Component {
            return (T)FindObjectsOfType(typeof(T)).Cast<object>().FirstOrDefault();
        }

        public static Object[] FindObjectsOfType(Type type) {
            List<Component> found = Host.objects.Where(o => !o.destroyed).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToList();
            Array array = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; ++i) array.SetValue(found[i], i);
            return (Object[])array;
        }
    }

    public class Component : Object {
        public GameObject gameObject;
        internal bool awake, started, destroyed;
        internal bool alive { get { return !destroyed && !gameObject.destroyed; } }

        public Transform transform { get { return gameObject.transform; } }
        public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
        public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public Component GetComponent(string type) { return gameObject.GetComponent(type); }
        public T[] GetComponents<T>() where T : Component { return gameObject.GetComponents<T>(); }
        public T GetComponentInParent<T>() where T : Component { return gameObject.GetComponentInParent<T>(); }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour {
        public void Invoke(string methodName, float time) { Host.Invoke(this, methodName, time); }
    }

    public class GameObject : Object {
        public string tag = "Untagged";
        public readonly Transform transform = new Transform();
        internal List<Component> components = new List<Component>();
        internal bool destroyed;

        /// <summary>A new object joins the scene; a template is taken out of Host.objects by the host.</summary>
        public GameObject(string name) {
            this.name = name;
            transform.gameObject = this;
            Host.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
        public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

        public T GetComponentInParent<T>() where T : Component {
            for (Transform t = transform; t != null; t = t.parent) {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return null;
        }

        public void SendMessage(string methodName, object value) {
            foreach (Component c in components.ToArray()) Host.Send(c, methodName, value);
        }

        public static GameObject Find(string name) {
            return Host.objects.FirstOrDefault(o => !o.destroyed && o.name == name);
        }

        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }

        public static GameObject[] FindGameObjectsWithTag(string tag) {
            return Host.objects.Where(o => !o.destroyed && o.tag == tag).ToArray();
        }
    }

    /// <summary>Translation-only hierarchy: a child keeps its offset from its parent.</summary>
    public class Transform : Component {
        Transform parentTransform;
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Transform parent {
            get { return parentTransform; }
            set { Vector3 world = position; parentTransform = value; position = world; }
        }
    }

    public struct Vector2 {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero { get { return new Vector2(0, 0); } }

        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
        public static Vector2 operator *(float d, Vector2 a) { return a * d; }
        public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

        public static float Distance(Vector2 a, Vector2 b) {
            return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
        }

        /// <summary>Unit length, or zero when the length is about zero or not a number.</summary>
        public void Normalize() {
            float length = Distance(this, zero);
            this = length > 1e-5f ? this / length : zero;
        }

        public override string ToString() { return string.Format("({0:F1}, {1:F1})", x, y); }
    }

    public struct Vector3 {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 back { get { return new Vector3(0, 0, -1); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        /// <summary>A critically damped approach to target that takes about smoothTime.</summary>
        public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime) {
            float omega = 2 / smoothTime, x = omega * Time.deltaTime;
            float decay = 1 / (1 + x + 0.48f * x * x + 0.235f * x * x * x);
            Vector3 change = current - target;
            Vector3 temp = (currentVelocity + change * omega) * Time.deltaTime;
            currentVelocity = (currentVelocity - temp * omega) * decay;
            return target + (change + temp) * decay;
        }

        public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
    }

    public struct Quaternion {
        public float x, y, z, w;
        public static Quaternion identity { get { return new Quaternion { w = 1 }; } }

        public static Quaternion AngleAxis(float angle, Vector3 axis) {
            double half = angle * Mathf.Deg2Rad / 2;
            float s = (float)Math.Sin(half);
            return new Quaternion { x = axis.x * s, y = axis.y * s, z = axis.z * s, w = (float)Math.Cos(half) };
        }
    }

    public static class Mathf {
        public const float Rad2Deg = (float)(180 / Math.PI);
        public const float Deg2Rad = (float)(Math.PI / 180);
        public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
    }

    /// <summary>Seeded the same at every start, so that a run can be repeated.</summary>
    public static class Random {
        static System.Random random = new System.Random(1);
        /// <summary>The max is left out.</summary>
        public static int Range(int min, int max) { return min < max ? random.Next(min, max) : min; }
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public static class Time {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public enum KeyCode { Space, Escape }

    public static class Input {
        public static HashSet<string> held = new HashSet<string>();
        public static HashSet<KeyCode> down = new HashSet<KeyCode>();
        public static bool GetButton(string buttonName) { return held.Contains(buttonName); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
    }

    public static class Application {
        public static void LoadLevel(string name) {
            Host.levelToLoad = name;
            Host.events.Add("load " + name);
        }

        public static void Quit() {
            Host.quit = true;
            Host.events.Add("quit");
        }
    }

    public static class Debug {
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }

    public class Rigidbody2D : Component {
        public Vector2 velocity;
        public float drag, angularVelocity;
        internal Vector2 force;
        internal float torque, angle;
        public void AddForce(Vector2 force) { this.force += force; }
        public void AddTorque(float torque) { this.torque += torque; }
    }

    /// <summary>A circle of the radius that the scene sets, centred on its object.</summary>
    public class Collider2D : Behaviour {
        public float radius = 0.5f;
    }

    public class Animator : Behaviour {
        public float speed = 1;
        /// <summary>
        /// Only records the trigger name in this stub; no state machine runs, whereas Unity's
        /// Animator would go on to a new state.
        /// </summary>
        public void SetTrigger(string name) { Host.events.Add("trigger " + name); }
    }

    public class AnimationState {
        public float speed = 1;
    }

    public class Animation : Behaviour {
        public Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public AnimationState this[string name] {
            get { AnimationState state; states.TryGetValue(name, out state); return state; }
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour {
        public AudioClip clip;
        public float pitch = 1;
        public void PlayOneShot(AudioClip clip) { Host.events.Add("sound " + clip.name); }
    }

    public class Camera : Behaviour {
        /// <summary>
        /// Gives the first Camera in the scene whatever its tag, unlike Unity, which returns the
        /// first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main { get { return FindObjectOfType<Camera>(); } }
    }

    public struct Color {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color black { get { return new Color(0, 0, 0); } }
        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color green { get { return new Color(0, 1, 0); } }
        public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
        public static Color magenta { get { return new Color(1, 0, 1); } }
    }

    public struct Rect {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class GUI {
        public static Color backgroundColor, contentColor;
        /// <summary>
        /// Never reports a click in this stub, unlike Unity, which returns true when the button is
        /// clicked; only the text is logged.
        /// </summary>
        public static bool Button(Rect position, string text) {
            Host.events.Add("gui " + text);
            return false;
        }
    }
}
