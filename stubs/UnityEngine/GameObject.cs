// Stand-in for the engine's GameObject, Component, Behaviour, MonoBehaviour and Transform: the hierarchy,
// activation and the messages (Awake, OnEnable, Start, Update, OnDisable, OnDestroy ...) found by name on
// the most-derived type.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> s_All = new List<GameObject>();
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal SceneData m_Scene;
        Transform m_Transform;

        public GameObject(string name)
        {
            this.name = name;
            m_Scene = SceneManager.Active;
            m_Transform = (Transform)AttachNew(typeof(Transform));
            s_All.Add(this);
        }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_ActiveSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                if (m_Destroyed || !m_ActiveSelf) return false;
                Transform p = m_Transform.m_Parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        public Scene scene { get { return new Scene(transform.root.gameObject.m_Scene); } }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            bool was = activeInHierarchy;
            m_ActiveSelf = value;
            if (!was && activeInHierarchy) Activate();
            else if (was && !activeInHierarchy) Deactivate();
        }

        internal void Activate()
        {
            if (!activeInHierarchy) return;
            foreach (Component c in m_Components.ToArray())
                if (c is Behaviour b && !b.m_Destroyed) b.Wake();
            foreach (Transform child in m_Transform.m_Children.ToArray())
                child.gameObject.Activate();
        }

        internal void Deactivate()
        {
            foreach (Transform child in m_Transform.m_Children.ToArray())
                if (child.gameObject.m_ActiveSelf) child.gameObject.Deactivate();
            foreach (Component c in m_Components.ToArray())
                if (c is Behaviour b) b.Sleep();
        }

        internal Component AttachNew(Type t)
        {
            Component c = (Component)Activator.CreateInstance(t, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            return c;
        }

        internal Transform ReplaceTransform(Type t)
        {
            Transform old = m_Transform;
            Transform nt = (Transform)Activator.CreateInstance(t, true);
            nt.m_GameObject = this;
            nt.CopyTransform(old);
            m_Components[m_Components.IndexOf(old)] = nt;
            if (old.m_Parent != null) old.m_Parent.m_Children[old.m_Parent.m_Children.IndexOf(old)] = nt;
            foreach (Transform child in nt.m_Children) child.m_Parent = nt;
            old.m_Destroyed = true;
            m_Transform = nt;
            return nt;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            if (typeof(Transform).IsAssignableFrom(componentType))
                return m_Transform.GetType() == componentType ? m_Transform : ReplaceTransform(componentType);
            Component c = AttachNew(componentType);
            if (c is Behaviour b && activeInHierarchy) b.Wake();
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
                if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in m_Components)
                if (!c.m_Destroyed && c is T t) list.Add(t);
            return list.ToArray();
        }

        public void GetComponents(Type type, List<Component> results)
        {
            results.Clear();
            foreach (Component c in m_Components)
                if (!c.m_Destroyed && type.IsInstanceOfType(c)) results.Add(c);
        }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return default(T);
            T own = GetComponent<T>();
            if (own != null) return own;
            foreach (Transform child in m_Transform.m_Children)
            {
                T c = child.gameObject.GetComponentInChildren<T>(includeInactive);
                if (c != null) return c;
            }
            return default(T);
        }

        /// <summary>Calls the named method on every component that has it, as the engine does.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in m_Components.ToArray())
                if (!c.m_Destroyed) Engine.Send(c, methodName, value);
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }

        /// <summary>
        /// Only an exact name is matched here, so a path with '/' finds nothing, unlike Unity,
        /// which walks the hierarchy along such a path.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in s_All)
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        internal void DestroyNow()
        {
            if (m_Destroyed) return;
            if (activeInHierarchy) Deactivate();
            DestroyTree();
            Transform p = m_Transform.m_Parent;
            if (p != null) p.m_Children.Remove(m_Transform);
            m_Transform.m_Parent = null;
        }

        void DestroyTree()
        {
            foreach (Transform child in m_Transform.m_Children.ToArray()) child.gameObject.DestroyTree();
            foreach (Component c in m_Components.ToArray())
            {
                if (c is Behaviour b && b.m_Awoken) Engine.Send(c, "OnDestroy");
                c.m_Destroyed = true;
            }
            m_Destroyed = true;
            s_All.Remove(this);
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject m_GameObject;

        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject.transform; } }
        public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }

        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
        public void GetComponents(Type type, List<Component> results) { m_GameObject.GetComponents(type, results); }
        public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentInChildren<T>(includeInactive); }
        public void SendMessage(string methodName, object value) { m_GameObject.SendMessage(methodName, value); }

        internal virtual void DestroyNow()
        {
            // Destroying a Transform here destroys its whole GameObject, unlike Unity, which
            // refuses to destroy a Transform component and logs an error instead.
            if (this is Transform) { m_GameObject.DestroyNow(); return; }
            if (this is Behaviour b)
            {
                b.Sleep();
                if (b.m_Awoken) Engine.Send(this, "OnDestroy");
            }
            m_Destroyed = true;
            m_GameObject.m_Components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        [NonSerialized] internal bool m_Awoken, m_Started, m_OnEnabled;
        bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (!m_Awoken || m_Destroyed || !gameObject.activeInHierarchy) return;
                if (value) Wake(); else Sleep();
            }
        }

        public bool isActiveAndEnabled { get { return !m_Destroyed && m_Enabled && gameObject.activeInHierarchy; } }

        internal void Wake()
        {
            if (!m_Awoken)
            {
                m_Awoken = true;
                Engine.Send(this, "Awake");
                if (m_Destroyed || !gameObject.activeInHierarchy) return;
            }
            if (m_Enabled && !m_OnEnabled)
            {
                m_OnEnabled = true;
                Engine.Send(this, "OnEnable");
            }
        }

        internal void Sleep()
        {
            if (!m_OnEnabled) return;
            m_OnEnabled = false;
            Engine.Send(this, "OnDisable");
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

        public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time); }

        public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
    }

    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform m_Parent;
        [NonSerialized] internal List<Transform> m_Children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 localEulerAngles;

        internal virtual void CopyTransform(Transform other)
        {
            m_Parent = other.m_Parent;
            m_Children = other.m_Children;
            localPosition = other.localPosition;
            localScale = other.localScale;
            localEulerAngles = other.localEulerAngles;
        }

        public Transform parent { get { return m_Parent; } set { SetParent(value, true); } }

        public Transform root { get { return m_Parent == null ? this : m_Parent.root; } }

        /// <summary>
        /// World position here is only the sum of the parents' local positions; parent rotation and
        /// scale are ignored, unlike Unity, which applies the full parent transform.
        /// </summary>
        public Vector3 position
        {
            get { return m_Parent == null ? localPosition : m_Parent.position + localPosition; }
            set { localPosition = m_Parent == null ? value : value - m_Parent.position; }
        }

        public int childCount { get { return m_Children.Count; } }

        public Transform GetChild(int index) { return m_Children[index]; }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (m_Parent == p) return;
            bool was = gameObject.activeInHierarchy;
            Vector3 world = position;
            SceneData scene = root.gameObject.m_Scene;
            if (m_Parent != null) m_Parent.m_Children.Remove(this);
            m_Parent = p;
            if (p != null) p.m_Children.Add(this);
            else gameObject.m_Scene = scene;
            if (worldPositionStays) position = world;
            OnParentChanged();
            bool now = gameObject.activeInHierarchy;
            if (!was && now) gameObject.Activate();
            else if (was && !now) gameObject.Deactivate();
        }

        internal virtual void OnParentChanged() { }

        /// <summary>
        /// A root object always gives 0 here, unlike Unity, which gives its index among the scene's
        /// root objects.
        /// </summary>
        public int GetSiblingIndex() { return m_Parent == null ? 0 : m_Parent.m_Children.IndexOf(this); }

        public void SetSiblingIndex(int index)
        {
            // A root object is left where it is, unlike Unity, which reorders it among the scene's
            // root objects.
            if (m_Parent == null) return;
            List<Transform> list = m_Parent.m_Children;
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }

        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                Transform found = null;
                foreach (Transform c in t.m_Children)
                    if (c.name == part) { found = c; break; }
                if (found == null) return null;
                t = found;
            }
            return t;
        }

        public Transform FindChild(string n) { return Find(n); }

        public IEnumerator GetEnumerator() { return m_Children.ToArray().GetEnumerator(); }
    }
}
