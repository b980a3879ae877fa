// Stand-in for the Unity engine (not Unity's code): Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with only the members the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;
        public virtual string name { get => objectName; set => objectName = value; }
        /// <summary>
        /// Only the bool conversion treats a destroyed object as missing. Unity also overloads ==,
        /// so that a destroyed object equals null there but not here.
        /// </summary>
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;
        /// <summary>
        /// This destroys at once. Unity's Destroy waits until the end of the current frame's update
        /// loop.
        /// </summary>
        public static void Destroy(Object o) => Host.DestroyNow(o);
        public static void Destroy(Object o, float t) => Host.DestroyLater(o, t);

        public static void DontDestroyOnLoad(Object o)
        {
            GameObject g = o as GameObject ?? (o as Component)?.gameObject;
            // This stub marks the root of the hierarchy. Unity's DontDestroyOnLoad works only on
            // root objects.
            g.transform.root.gameObject.persistent = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool persistent;
        bool activeSelfField = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public bool activeSelf => activeSelfField;
        public bool activeInHierarchy => activeSelfField && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool active { get => activeInHierarchy; set => SetActive(value); }

        public void SetActive(bool value)
        {
            activeSelfField = value;
            if (activeInHierarchy) Host.Wake(this);
        }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy) Host.Wake(this);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>(components.OfType<T>());
            foreach (Transform child in transform.children.Where(t => t.gameObject.activeInHierarchy))
                found.AddRange(child.gameObject.GetComponentsInChildren<T>());
            return found.ToArray();
        }

        public static GameObject Find(string path)
        {
            string[] parts = path.Split('/');
            return Host.objects.FirstOrDefault(g => g.activeInHierarchy && PathMatches(g.transform, parts));
        }

        static bool PathMatches(Transform t, string[] parts)
        {
            for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
                if (t == null || t.name != parts[i]) return false;
            return true;
        }

        /// <summary>
        /// An undefined tag simply finds nothing here. Unity throws for a tag that is not defined
        /// in its tag manager.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Host.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);

        public void SendMessage(string methodName, object value = null)
        {
            if (!Host.Send(this, methodName, value)) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void SendMessageUpwards(string methodName, object value = null)
        {
            bool received = false;
            for (Transform t = transform; t != null; t = t.parent) received |= Host.Send(t.gameObject, methodName, value);
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Camera camera => GetComponent<Camera>();
        public Animation animation => GetComponent<Animation>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Collider collider => GetComponent<Collider>();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
        public void SendMessageUpwards(string methodName, object value = null) => gameObject.SendMessageUpwards(methodName, value);
        public Rigidbody rigidbody => gameObject.rigidbody;
        public Camera camera => gameObject.camera;
        public Animation animation => gameObject.animation;
        public AudioSource audio => gameObject.audio;
        public Collider collider => gameObject.collider;
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Coroutine { }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartRoutine(this, routine);

        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            var method = Host.Method(GetType(), methodName);
            object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
            return Host.StartRoutine(this, (IEnumerator)method.Invoke(this, args), methodName);
        }

        public void StopCoroutine(string methodName) => Host.StopRoutines(this, methodName);

        public void Invoke(string methodName, float time) => Host.InvokeLater(this, methodName, time);
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentField;
        public Vector3 localPosition;
        /// <summary>
        /// Rotation is kept per object and does not follow the parent's. Position below adds only
        /// the parent's position, while Unity applies the parent's full rotation and scale.
        /// </summary>
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            get => parentField == null ? localPosition : parentField.position + localPosition;
            set => localPosition = parentField == null ? value : value - parentField.position;
        }

        public Transform parent { get => parentField; set => SetParent(value); }

        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parentField?.children.Remove(this);
            parentField = newParent;
            newParent?.children.Add(this);
            position = world;
        }

        public Transform root => parentField == null ? this : parentField.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public void Rotate(float x, float y, float z) => rotation = rotation * Quaternion.Euler(x, y, z);
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        public void LookAt(Transform target)
        {
            Vector3 forward = target.position - position;
            if (forward.magnitude > 0) rotation = Quaternion.LookRotation(forward);
        }
    }
}
