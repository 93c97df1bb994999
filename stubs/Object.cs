// A stand-in for the Unity engine, which is not rebuilt here: objects, components and scripts,
// only as far as the game's scripts and the example use them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

    public class Object {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// A destroyed object compares equal to null, as in the engine.
        /// </summary>
        public static bool operator ==(Object a, Object b) {
            return ReferenceEquals(Alive(a), Alive(b));
        }

        public static bool operator !=(Object a, Object b) {
            return !(a == b);
        }

        public override bool Equals(object other) {
            return this == (other as Object);
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }

        static Object Alive(Object o) {
            return ReferenceEquals(o, null) || o.IsDestroyed() ? null : o;
        }

        internal virtual bool IsDestroyed() {
            return destroyed;
        }

        /// <summary>
        /// A new live object at the root, carrying copies of the original's components with their
        /// field values; references to the original or its components point at the copy.
        /// </summary>
        public static GameObject Instantiate(GameObject original) {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.tag = original.tag;
            copy.SetActive(original.activeSelf);
            Dictionary<object, object> copies = new Dictionary<object, object> { [original] = copy, [original.transform] = copy.transform };
            for (int i = 1; i < original.components.Count; i++) {
                Component component = (Component)System.Activator.CreateInstance(original.components[i].GetType());
                copy.Attach(component);
                copies[original.components[i]] = component;
            }
            for (int i = 0; i < original.components.Count; i++) {
                for (System.Type type = original.components[i].GetType(); type != typeof(Object); type = type.BaseType) {
                    foreach (System.Reflection.FieldInfo field in type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly)) {
                        object value = field.GetValue(original.components[i]);
                        field.SetValue(copy.components[i], value != null && copies.TryGetValue(value, out object mapped) ? mapped : value);
                    }
                }
            }
            copy.transform.parent = null;
            return copy;
        }

        /// <summary>
        /// The object goes at the end of the current step, as in the engine.
        /// </summary>
        public static void Destroy(GameObject gameObject) {
            FrameLoop.doomed.Add(gameObject);
        }

        public static T FindObjectOfType<T>() where T : Object {
            foreach (GameObject gameObject in FrameLoop.objects) {
                T found = gameObject.activeInHierarchy ? gameObject.GetComponent<T>() : null;
                if (found != null) {
                    return found;
                }
            }
            return null;
        }
    }

    public class GameObject : Object {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            FrameLoop.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool active => activeSelf;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T();
            Attach(component);
            return component;
        }

        internal void Attach(Component component) {
            component.gameObject = this;
            components.Add(component);
        }

        public T[] GetComponents<T>() {
            return components.FindAll(component => component is T).ConvertAll(component => (T)(object)component).ToArray();
        }

        public T GetComponent<T>() {
            foreach (Component component in components) {
                if (component is T found) {
                    return found;
                }
            }
            return default;
        }

        /// <summary>
        /// Depth first, this object first, skipping inactive ones.
        /// </summary>
        public T GetComponentInChildren<T>() {
            if (activeInHierarchy && GetComponent<T>() != null) {
                return GetComponent<T>();
            }
            foreach (GameObject child in FrameLoop.objects) {
                T found = child.transform.parent == transform ? child.GetComponentInChildren<T>() : default;
                if (found != null) {
                    return found;
                }
            }
            return default;
        }

        public static GameObject FindGameObjectWithTag(string tag) {
            return FrameLoop.objects.Find(gameObject => gameObject.tag == tag && gameObject.activeInHierarchy);
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        internal override bool IsDestroyed() {
            return gameObject.destroyed;
        }

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component {
        public Vector3 position;
        public Quaternion rotation = new Quaternion(0, 0, 0, 1);
        /// <summary>
        /// Only hides the children of an inactive parent; positions are not relative to it.
        /// </summary>
        public Transform parent;
    }

    public class Behaviour : Component {
    }

    /// <summary>
    /// FrameLoop finds the scripts' message methods (Start, FixedUpdate, Update and the 2D contact
    /// ones) by name.
    /// </summary>
    public class MonoBehaviour : Behaviour {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) {
            FrameLoop.StartCoroutine(this, routine);
        }
    }

    public class ScriptableObject : Object {
    }

    public class Sprite : Object {
    }

    public class SerializeField : System.Attribute {
    }

    public class CreateAssetMenuAttribute : System.Attribute {
        public string fileName;
        public string menuName;
    }
}
