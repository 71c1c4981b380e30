// Stand-in for the Unity engine (not the engine itself): the base object, its cloning and destroying,
// with only the members that the book's scripts and the example host call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Example")]

namespace UnityEngine {
    public class Object {
        internal bool destroyed;
        private string m_Name;

        public virtual string name {
            get { return m_Name; }
            set { m_Name = value; }
        }

        static bool Alive(Object o) {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        public static implicit operator bool(Object o) {
            return Alive(o);
        }

        public static bool operator ==(Object a, Object b) {
            if (!Alive(a) || !Alive(b))
                return !Alive(a) && !Alive(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) {
            return !(a == b);
        }

        public static T Instantiate<T>(T original) where T : Object {
            Transform t = Root(original).transform;
            return Instantiate(original, t.position, t.rotation);
        }

        /// <summary>
        /// Clones the whole hierarchy to the root of the scene; references into it point at the clones.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
            var map = new Dictionary<Object, Object>();
            GameObject source = Root(original);
            GameObject clone = Clone(source, null, map);
            foreach (var pair in map)
                if (pair.Key is Component)
                    Copy((Component)pair.Key, (Component)pair.Value, map);
            clone.name = source.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Engine.SyncTree(clone);
            return (T)map[original];
        }

        static GameObject Root(Object o) {
            return o is Component ? ((Component)o).gameObject : (GameObject)o;
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map) {
            var go = new GameObject(source.name);
            map[source] = go;
            go.m_Active = source.activeSelf;
            foreach (Component c in source.components) {
                Component n = c is Transform ? go.Replace(c.GetType()) : go.Attach((Component)Activator.CreateInstance(c.GetType(), true));
                map[c] = n;
            }
            go.transform.local = source.transform.local;
            go.transform.rotation = source.transform.rotation;
            go.transform.localScale = source.transform.localScale;
            go.transform.m_Parent = parent;
            if (parent != null)
                parent.children.Add(go.transform);
            foreach (Transform child in source.transform.children)
                Clone(child.gameObject, go.transform, map);
            return go;
        }

        /// <summary>
        /// Copies the serialized fields (public or [SerializeField]) below the engine's own classes.
        /// </summary>
        static void Copy(Component from, Component to, Dictionary<Object, Object> map) {
            if (from is Behaviour)
                ((Behaviour)to).m_Enabled = ((Behaviour)from).m_Enabled;
            for (Type t = from.GetType(); t != typeof(Transform) && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType) {
                foreach (var f in t.GetFields(Engine.Flags | System.Reflection.BindingFlags.DeclaredOnly))
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField), false))
                        f.SetValue(to, Map(f.GetValue(from), map));
            }
        }

        /// <summary>
        /// Only references into the cloned hierarchy, arrays and UnityEvents are remapped or
        /// copied; any other value, such as a List or an instance of a serializable class, is
        /// shared by the original and the clone, whereas Unity's Instantiate gives the clone its
        /// own copy.
        /// </summary>
        static object Map(object value, Dictionary<Object, Object> map) {
            Object found;
            if (value is Object && map.TryGetValue((Object)value, out found))
                return found;
            if (value is Array) {
                var array = (Array)((Array)value).Clone();
                for (int i = 0; i < array.Length; i++)
                    array.SetValue(Map(array.GetValue(i), map), i);
                return array;
            }
            if (value is Events.UnityEvent)
                return ((Events.UnityEvent)value).Clone(map);
            return value;
        }

        public static void Destroy(Object obj) {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t) {
            Engine.destroys.Add(new KeyValuePair<Object, double>(obj, Engine.now + t));
        }

        public static void DestroyImmediate(Object obj) {
            if (!obj)
                return;
            if (obj is GameObject) {
                var go = (GameObject)obj;
                foreach (GameObject g in go.Tree(true).ToList()) {
                    foreach (Component c in g.components.ToList())
                        Engine.Remove(c);
                    g.destroyed = true;
                    Engine.objects.Remove(g);
                }
                go.transform.Detach();
            } else {
                var c = (Component)obj;
                c.gameObject.components.Remove(c);
                Engine.Remove(c);
            }
        }

        public static T[] FindObjectsOfType<T>() where T : Object {
            return Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToArray();
        }

        public static T FindObjectOfType<T>() where T : Object {
            return FindObjectsOfType<T>().FirstOrDefault();
        }
    }
}
