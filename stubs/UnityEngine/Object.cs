// Stand-in for the Unity engine: objects, their components and transforms, copying and deferred destruction.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class RequireComponent : Attribute {
        /// <summary>
        /// The type is ignored here; Unity adds the required component along with the class.
        /// </summary>
        public RequireComponent(Type type) { }
    }

    public class Object {
        public string name;
        internal bool destroyed;

        /// <summary>A destroyed object compares equal to null, as in Unity.</summary>
        public static bool operator ==(Object a, Object b) => Alive(a) ? Alive(b) && ReferenceEquals(a, b) : !Alive(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();
        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        public static T Instantiate<T>(T original) where T : Object =>
            Copy(original, null, Root(original).transform.position, Root(original).transform.rotation);
        public static T Instantiate<T>(T original, Transform parent) where T : Object =>
            Copy(original, parent, Root(original).transform.localPosition, Root(original).transform.rotation);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            Copy(original, null, position, rotation);

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj) => Engine.Destroy(obj);

        static GameObject Root(Object o) => o as GameObject ?? ((Component)o).gameObject;

        static T Copy<T>(T original, Transform parent, Vector3 localPosition, Quaternion rotation) where T : Object {
            var copies = new Dictionary<Object, Object>();
            GameObject root = Clone(Root(original), copies);
            foreach (var (from, to) in copies) {
                if (from is Component) CopySerializedFields(from, to, copies);
            }
            root.transform.SetParent(parent);
            root.transform.localPosition = localPosition;
            root.transform.rotation = rotation;
            Engine.Wake(root);
            return (T)copies[original];
        }

        static GameObject Clone(GameObject original, Dictionary<Object, Object> copies) {
            var copy = new GameObject(original.name) { tag = original.tag, layer = original.layer };
            copy.activeSelf = original.activeSelf;
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (Component c in original.components.Where(c => c is not Transform)) {
                var added = (Component)Activator.CreateInstance(c.GetType());
                added.gameObject = copy;
                copy.components.Add(added);
                copies[c] = added;
            }
            foreach (Transform child in original.transform.children) {
                Clone(child.gameObject, copies).transform.SetParent(copy.transform);
            }
            return copy;
        }

        /// <summary>Copies what Unity serializes (public or [SerializeField] fields); references into the copied tree point at the copies.</summary>
        static void CopySerializedFields(Object from, Object to, Dictionary<Object, Object> copies) {
            for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType) {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField))) continue;
                    object value = f.GetValue(from);
                    f.SetValue(to, value is Object o && copies.TryGetValue(o, out Object copy) ? copy : value);
                }
            }
        }
    }

    public sealed class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene = true;

        public Transform transform { get; }
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; internal set; } = true;
        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>A new object belongs to the scene; the host may mark it a prefab.</summary>
        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        /// <summary>Never runs Awake: a scene's objects are awakened after the scene is built.</summary>
        public T AddComponent<T>() where T : Component, new() {
            // Unity instead calls Awake here when the object is active.
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public void SetActive(bool value) {
            activeSelf = value;
            if (value) Engine.Wake(this);
        }

        /// <summary>Live, active objects only; else null.</summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component {
        [SerializeField] private bool _enabled = true;

        /// <summary>Turning an awakened behaviour on sends it OnEnable.</summary>
        public bool enabled {
            get => _enabled;
            set {
                bool comesOn = value && !_enabled;
                _enabled = value;
                // Turning it off sends no OnDisable here, unlike Unity.
                if (comesOn && this is MonoBehaviour m && m.awoken && gameObject.activeInHierarchy) Engine.Send(m, "OnEnable");
            }
        }
    }

    public class MonoBehaviour : Behaviour {
        internal bool awoken, started;
    }

    /// <summary>Position and rotation about z; world position is the parent's plus localPosition.</summary>
    public sealed class Transform : Component {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;

        public Vector3 position {
            // Parent rotation and scale are ignored here; Unity's world position applies both.
            get => _parent == null ? localPosition : _parent.position + localPosition;
            set => localPosition = _parent == null ? value : value - _parent.position;
        }

        /// <summary>Setting it keeps the world position.</summary>
        public Transform parent {
            get => _parent;
            set {
                Vector3 world = position;
                SetParent(value);
                position = world;
            }
        }

        /// <summary>
        /// This keeps localPosition, so the world position moves; Unity's public SetParent keeps
        /// the world position by default.
        /// </summary>
        internal void SetParent(Transform value) {
            _parent?.children.Remove(this);
            _parent = value;
            _parent?.children.Add(this);
        }

        public int childCount => children.Count;

        public Vector3 eulerAngles {
            get => new Vector3(0, 0, rotation.z);
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        public Vector3 up => new Vector3(-Mathf.Sin(rotation.z * Mathf.PI / 180), Mathf.Cos(rotation.z * Mathf.PI / 180));
    }
}
