// Stand-in for the engine's UnityEngine.Object: a destroyed object compares equal to null, Instantiate
// clones a GameObject with its components and children, Destroy acts at the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool m_Destroyed;
        [NonSerialized] string m_Name;
        static int s_NextId;
        [NonSerialized] readonly int m_Id = ++s_NextId;

        public virtual string name { get { return m_Name; } set { m_Name = value; } }

        static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.m_Destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            if (!Alive(a) || !Alive(b)) return !Alive(a) && !Alive(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return Alive(o); }

        public override bool Equals(object other)
        {
            if (other == null) return !Alive(this);
            return other is Object o && this == o;
        }

        public override int GetHashCode() { return m_Id; }

        public override string ToString() { return (name ?? "") + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            // The delay t is ignored, and the object goes at the end of the current frame, unlike
            // Unity, which waits t seconds.
            if (Alive(obj)) Engine.DestroyLater(obj);
        }

        public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }

        /// <summary>
        /// allowDestroyingAssets is ignored here, unlike Unity, which refuses to destroy an asset
        /// unless it is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (!Alive(obj)) return;
            if (obj is GameObject go) go.DestroyNow();
            else if (obj is Component c) c.DestroyNow();
            else obj.m_Destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.m_Scene = SceneManagement.SceneManager.DontDestroyScene;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        public static Object Instantiate(Object original)
        {
            if (original is GameObject go) return Clone(go);
            // The clone's first component of the same type is returned, so with two components of
            // one type this can differ from Unity, which returns the copy of the given one.
            if (original is Component c) return Clone(c.gameObject).GetComponent(c.GetType());
            Object copy = (Object)original.MemberwiseClone();
            copy.name = original.name + "(Clone)";
            return copy;
        }

        static GameObject Clone(GameObject src)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(src, map);
            copy.name = src.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
            copy.Activate();
            return copy;
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(src.name);
            copy.m_ActiveSelf = src.m_ActiveSelf;
            map[src] = copy;
            foreach (Component c in src.m_Components)
            {
                Component cc = c is Transform ? copy.transform : copy.AttachNew(c.GetType());
                if (c is Transform && c.GetType() != copy.transform.GetType()) cc = copy.ReplaceTransform(c.GetType());
                map[c] = cc;
            }
            foreach (Transform child in new List<Transform>(src.transform.m_Children))
            {
                GameObject cg = CloneTree(child.gameObject, map);
                cg.transform.m_Parent = copy.transform;
                copy.transform.m_Children.Add(cg.transform);
            }
            return copy;
        }

        // Copies what the engine would serialize: public and [SerializeField] fields of the game's
        // classes, every field of the engine's own; references inside the copied tree are remapped.
        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly) continue;
                    if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (engine && (f.Name == "m_Parent" || f.Name == "m_Children")) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return o != null && map.TryGetValue(o, out Object m) ? m : v;
            if (v is Array a)
            {
                Array na = (Array)a.Clone();
                for (int i = 0; i < na.Length; i++) na.SetValue(Remap(na.GetValue(i), map), i);
                return na;
            }
            if (v is IList l && v.GetType().IsGenericType)
            {
                IList nl = (IList)Activator.CreateInstance(v.GetType());
                foreach (object e in l) nl.Add(Remap(e, map));
                return nl;
            }
            if (v != null && v.GetType().IsClass && v.GetType().IsSerializable && !(v is string) && !(v is Delegate))
            {
                // A serializable class (an event, a settings object) is copied, as the engine's serializer would.
                object copy = Activator.CreateInstance(v.GetType(), true);
                CopyFields(v, copy, map);
                return copy;
            }
            return v;
        }

    }

    public class ScriptableObject : Object
    {
        /// <summary>
        /// The new() constraint is extra: Unity's CreateInstance&lt;T&gt; needs only a
        /// ScriptableObject type and does not call a public parameterless constructor.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject, new() { return new T(); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
