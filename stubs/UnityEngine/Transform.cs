// Stand-in for the Unity engine (not the engine itself): Transform and RectTransform, with only the members
// that the book's scripts and the example host call.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
    public enum Space { World }

    public class Transform : Component, IEnumerable {
        internal Transform m_Parent;
        internal List<Transform> children = new List<Transform>();
        internal Vector3 local;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        /// <summary>
        /// The position in the world: a child keeps its offset from its parent.
        /// </summary>
        public Vector3 position {
            get { return m_Parent == null ? local : m_Parent.position + local; }
            set { local = m_Parent == null ? value : value - m_Parent.position; }
        }

        public Transform parent {
            get { return m_Parent; }
            set { SetParent(value); }
        }

        public void SetParent(Transform p) {
            Vector3 world = position;
            Detach();
            m_Parent = p;
            if (p != null)
                p.children.Add(this);
            position = world;
            Engine.SyncTree(gameObject);
        }

        internal void Detach() {
            if (m_Parent != null)
                m_Parent.children.Remove(this);
            m_Parent = null;
        }

        public int childCount {
            get { return children.Count; }
        }

        public Transform GetChild(int index) {
            return children[index];
        }

        public Transform Find(string n) {
            return children.Find(c => c.name == n);
        }

        /// <summary>
        /// By index, so that children destroyed on the way are skipped and nothing throws.
        /// </summary>
        public IEnumerator GetEnumerator() {
            for (int i = 0; i < children.Count; i++)
                yield return children[i];
        }

        /// <summary>
        /// Along the world's axes, the only space the scripts move in.
        /// </summary>
        public void Translate(Vector3 translation, Space relativeTo) {
            position = position + translation;
        }
    }

    public class RectTransform : Transform {
        public Vector2 sizeDelta;

        public Vector2 anchoredPosition {
            get { return local; }
            set { local = new Vector3(value.x, value.y, local.z); }
        }
    }
}
