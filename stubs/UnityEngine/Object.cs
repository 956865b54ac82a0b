// Stand-in for the Unity engine's scene objects (UnityEngine.Object, GameObject, Component,
// Transform, Renderer, CanvasGroup): the scene is the list of GameObjects made in this process, and
// a destroyed object compares equal to null, as in Unity.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum HideFlags
    {
        None,
        DontSave,
    }

    public class Object
    {
        public string name;
        public HideFlags hideFlags;
        private bool m_destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.m_destroyed;
            bool bNull = (object)b == null || b.m_destroyed;
            return aNull || bNull ? aNull && bNull : (object)a == (object)b;
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Plain reference equality, so a destroyed object's Equals(null) is false, unlike Unity,
        /// whose Equals agrees with == on destroyed objects.
        /// </summary>
        public override bool Equals(object other)
        {
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Takes effect at once, not at the end of the frame as in Unity, and calls no OnDestroy;
        /// destroying a single behaviour calls no OnDisable either, and a destroyed GameObject's
        /// components are not marked destroyed, so they still compare unequal to null.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go != null)
            {
                go.SetActive(false);
                GameObject.s_scene.Remove(go);
            }
            Component component = obj as Component;
            if (component != null && component.gameObject != null)
            {
                component.gameObject.m_components.Remove(component);
            }
            if ((object)obj != null)
                obj.m_destroyed = true;
        }

        /// <summary>
        /// The components of type T on the active GameObjects of the scene.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in GameObject.s_scene)
            {
                if (!go.activeInHierarchy)
                    continue;
                foreach (Component component in go.m_components)
                {
                    if (component is T)
                        found.Add((T)(Object)component);
                }
            }
            return found.ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> s_scene = new List<GameObject>();
        internal readonly List<Component> m_components = new List<Component>();
        private bool m_active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            m_components.Add(transform);
            s_scene.Add(this);
        }

        public Transform transform { get; private set; }
        public bool activeSelf { get { return m_active; } }
        public bool activeInHierarchy { get { return m_active; } }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            m_components.Add(component);
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null && m_active)
            {
                behaviour.Awake();
                behaviour.Enable();
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in m_components)
            {
                if (component is T)
                    return (T)(object)component;
            }
            return default(T);
        }

        internal List<MonoBehaviour> Behaviours
        {
            get
            {
                List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
                foreach (Component component in m_components)
                {
                    if (component is MonoBehaviour)
                        behaviours.Add((MonoBehaviour)component);
                }
                return behaviours;
            }
        }

        /// <summary>
        /// Activating wakes and enables the behaviours; deactivating disables them and stops their
        /// coroutines.
        /// </summary>
        public void SetActive(bool value)
        {
            if (m_active == value)
                return;
            m_active = value;
            foreach (MonoBehaviour behaviour in Behaviours)
            {
                if (value)
                {
                    behaviour.Awake();
                    behaviour.Enable();
                }
                else
                {
                    behaviour.Disable();
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Quaternion localRotation
        {
            get { return rotation; }
            set { rotation = value; }
        }
    }

    public class Renderer : Component
    {
        private bool m_visible = true;

        /// <summary>
        /// Visible unless set otherwise, as no camera renders here.
        /// </summary>
        public bool isVisible
        {
            get { return m_visible; }
            // Unity's isVisible has no setter; here the caller decides the value.
            set { m_visible = value; }
        }
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
    }
}
