// Stand-in for UnityEngine's object model (not Unity): objects, components, scripts and the
// transform hierarchy, with only the members the scripts call. PlayerLoop runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Models Unity's objects as plain classes: each new GameObject joins PlayerLoop's object list,
    /// a component added to an active object of the open scene gets Awake at once through Wake, and
    /// copies made by Instantiate wake inside the call.
    /// </summary>
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        public static T Instantiate<T>(T original) where T : Object => (T)(Object)Copy(original as GameObject, null, null);

        /// <summary>
        /// The rotation is ignored here, unlike Unity, which gives the copy that rotation.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Copy(original as GameObject, null, position);

        // Copies the object, its components with their field values and its children into the open
        // scene, then wakes the copy inside the call, as Unity does.
        static GameObject Copy(GameObject original, Transform parent, Vector3? position)
        {
            var copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name, original.transform.GetType());
            copy.activeSelf = original.activeSelf;
            copy.transform.position = position ?? original.transform.position;
            copy.transform.parent = parent;
            foreach (var component in original.components.Where(c => !(c is Transform)))
            {
                // MemberwiseClone copies fields shallowly, so a copied script's references to
                // objects under the original still point there, unlike Unity, which remaps them to
                // the copy's own objects.
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour script) script.awake = script.started = false;
                copy.components.Add(clone);
            }
            foreach (Transform child in original.transform) Copy(child.gameObject, copy.transform, null);
            if (parent == null) copy.Wake();
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene = true;
        public Transform transform { get; }
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>Adds the object to the open scene; a Transform type among components replaces its transform.</summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = (Transform)Activator.CreateInstance(components.FirstOrDefault(typeof(Transform).IsAssignableFrom) ?? typeof(Transform));
            transform.gameObject = this;
            this.components.Add(transform);
            PlayerLoop.objects.Add(this);
            foreach (var type in components.Where(t => !typeof(Transform).IsAssignableFrom(t))) AddComponent(type);
        }

        public static GameObject Find(string name) => PlayerLoop.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            Wake();
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>
        /// Inactive children are included here, unlike Unity, whose GetComponentsInChildren without
        /// arguments skips inactive objects.
        /// </summary>
        public T[] GetComponentsInChildren<T>() =>
            GetComponents<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) Wake(); else PlayerLoop.StopInactive();
        }

        // Awake, once, for the scripts of an active object of the open scene and of its children.
        internal void Wake()
        {
            if (!inScene || PlayerLoop.building || !activeInHierarchy) return;
            foreach (var script in components.OfType<MonoBehaviour>().Where(s => !s.awake).ToArray())
            {
                script.awake = true;
                PlayerLoop.Send(script, "Awake");
            }
            foreach (var child in transform.children.ToArray()) child.gameObject.Wake();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        public void StartCoroutine(IEnumerator routine) => PlayerLoop.Start(this, routine, null);

        public void StartCoroutine(string methodName) => PlayerLoop.Start(this, (IEnumerator)PlayerLoop.Send(this, methodName), null);

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1);

        /// <summary>A negative repeatRate calls once.</summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            PlayerLoop.Start(this, Invoking(methodName, time, repeatRate), methodName);

        public void CancelInvoke(string methodName) => PlayerLoop.Cancel(this, methodName);

        IEnumerator Invoking(string methodName, float time, float repeatRate)
        {
            yield return new WaitForSeconds(time);
            while (true)
            {
                PlayerLoop.Send(this, methodName);
                if (repeatRate < 0) yield break;
                yield return new WaitForSeconds(repeatRate);
            }
        }
    }

    /// <summary>Enumerates its children, as Unity's does.</summary>
    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position { get; set; }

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

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }

    public class RectTransform : Transform
    {
    }
}
