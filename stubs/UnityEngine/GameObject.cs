// Stand-in for the Unity engine (not the engine itself): GameObject, with only the members that the
// book's scripts and the example host call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class GameObject : Object {
        internal List<Component> components = new List<Component>();
        internal bool m_Active = true;
        internal bool prefab;

        public GameObject(string name) {
            this.name = name;
            Engine.objects.Add(this);
            Attach(new Transform());
        }

        public Transform transform {
            get { return (Transform)components[0]; }
        }

        public bool activeSelf {
            get { return m_Active; }
        }

        public bool activeInHierarchy {
            get { return m_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) {
            if (m_Active == value)
                return;
            m_Active = value;
            Engine.SyncTree(this);
        }

        internal Component Attach(Component c) {
            c.m_GameObject = this;
            components.Add(c);
            return c;
        }

        /// <summary>
        /// Puts a Transform of the given kind in the place of the present one, keeping its place in the tree.
        /// </summary>
        internal Transform Replace(Type type) {
            Transform old = transform;
            var t = (Transform)Activator.CreateInstance(type, true);
            t.m_GameObject = this;
            t.local = old.local;
            t.m_Parent = old.m_Parent;
            t.children = old.children;
            foreach (Transform child in t.children)
                child.m_Parent = t;
            if (t.m_Parent != null)
                t.m_Parent.children[t.m_Parent.children.IndexOf(old)] = t;
            components[0] = t;
            return t;
        }

        public T AddComponent<T>() where T : Component {
            if (typeof(Transform).IsAssignableFrom(typeof(T)))
                return (T)(Component)Replace(typeof(T));
            var c = (T)Attach((Component)Activator.CreateInstance(typeof(T), true));
            // As the serializer does, a serialized array field holds an empty array until it is filled.
            for (Type t = typeof(T); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(Engine.Flags | System.Reflection.BindingFlags.DeclaredOnly))
                    if (f.FieldType.IsArray && f.GetValue(c) == null && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
                        f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
            Engine.Sync(c);
            return c;
        }

        /// <summary>
        /// This object and its children depth first; inactive children are left out unless all is set.
        /// </summary>
        internal IEnumerable<GameObject> Tree(bool all) {
            yield return this;
            foreach (Transform child in transform.children.ToList())
                if (all || child.gameObject.activeSelf)
                    foreach (GameObject go in child.gameObject.Tree(all))
                        yield return go;
        }

        public T GetComponent<T>() {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>() {
            return components.OfType<T>().ToArray();
        }

        public T GetComponentInChildren<T>() {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>() {
            return Tree(false).SelectMany(go => go.components.OfType<T>()).ToArray();
        }

        /// <summary>
        /// Finds an active object by name, or by a path of names such as "A/B/C".
        /// </summary>
        public static GameObject Find(string name) {
            string[] path = name.Split('/');
            foreach (GameObject go in Engine.objects) {
                Transform t = go.transform;
                int i = path.Length - 1;
                while (i >= 0 && t != null && t.name == path[i]) {
                    t = t.parent;
                    i--;
                }
                if (i < 0 && go.activeInHierarchy)
                    return go;
            }
            return null;
        }
    }
}
