// Stand-in for the Unity engine's object model (Object, GameObject, the components and Transform):
// objects live in memory only, with no rendering and no physics. Host plays the player loop.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        internal Object Clone() { return (Object)MemberwiseClone(); }

        public static implicit operator bool(Object obj)
        {
            return obj != null && !obj.destroyed;
        }

        // Copies a GameObject with its components (field values copied as they are) and its children.
        public static Object Instantiate(Object original)
        {
            // The copy keeps the original's name in this stub, unlike Unity, which appends
            // "(Clone)" to the name of an instantiated object.
            return ((GameObject)original).Copy(null);
        }

        /// <summary>
        /// Destruction here takes effect at once, and a destroyed component leaves its object's
        /// list immediately, unlike Unity, which delays the actual destruction until after the
        /// current frame's Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component component = (Component)obj;
                component.destroyed = true;
                component.gameObject.components.Remove(component);
                return;
            }
            foreach (Component component in go.GetComponentsInChildren<Component>())
            {
                component.destroyed = true;
                component.gameObject.destroyed = true;
                Host.objects.Remove(component.gameObject);
            }
        }

        /// <summary>
        /// This stub also returns components on inactive objects and disabled behaviours, unlike
        /// Unity, which skips objects that are not active.
        /// </summary>
        public static Object FindObjectOfType(Type type)
        {
            return Host.objects.SelectMany(go => go.components).FirstOrDefault(type.IsInstanceOfType);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public int layer;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent(typeof(Transform));
            Host.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }

        /// <summary>
        /// Only the flag changes here, unlike Unity, where activation and deactivation call
        /// OnEnable and OnDisable on the object's scripts.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public Component AddComponent(Type componentType)
        {
            return Add((Component)Activator.CreateInstance(componentType, true));
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        /// <summary>
        /// This stub also searches inactive children, unlike Unity, which skips them by default.
        /// </summary>
        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>()
        {
            return components.OfType<T>()
                .Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        // Calls the named method on every script of this object, as the engine delivers messages.
        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in components.ToArray())
            {
                Host.Call(component, methodName, value);
            }
        }

        Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name) { layer = layer, tag = tag, activeSelf = activeSelf };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.rotation = transform.rotation;
            foreach (Component component in components.Skip(1))
            {
                Component clone = (Component)component.Clone();
                clone.awoken = clone.started = false;
                copy.Add(clone);
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy(copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        // The component whose class, or one of its base classes, has this name.
        public Component GetComponent(string type)
        {
            return gameObject.components.FirstOrDefault(component =>
            {
                for (Type t = component.GetType(); t != null; t = t.BaseType)
                {
                    if (t.Name == type) return true;
                }
                return false;
            });
        }

        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.invokes.Add(new Host.Invoke { target = this, method = methodName, next = Time.time + time, rate = repeatRate });
        }
    }

    // Positions follow the parent by translation only; rotation is the object's own.
    public class Transform : Component
    {
        private Transform parent_;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get { return parent_; }
            set
            {
                if (parent_ != null) parent_.children.Remove(this);
                parent_ = value;
                if (value != null) value.children.Add(this);
            }
        }

        public Vector3 position
        {
            get { return parent_ == null ? localPosition : parent_.position + localPosition; }
            set { localPosition = parent_ == null ? value : value - parent_.position; }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public Transform FindChild(string name)
        {
            return children.FirstOrDefault(child => child.gameObject.name == name);
        }
    }
}
