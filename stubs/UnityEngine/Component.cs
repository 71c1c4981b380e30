// Stand-in for the Unity engine (not the engine itself): components, behaviours and coroutines, with only
// the members that the book's scripts and the example host call.
using System;
using System.Collections;

namespace UnityEngine {
    public class Component : Object {
        internal GameObject m_GameObject;
        internal int id = ++Engine.count;

        public GameObject gameObject {
            get { return m_GameObject; }
        }

        public Transform transform {
            get { return m_GameObject.transform; }
        }

        public override string name {
            get { return m_GameObject.name; }
            set { m_GameObject.name = value; }
        }

        public T GetComponent<T>() {
            return m_GameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>() {
            return m_GameObject.GetComponents<T>();
        }

        public T GetComponentInChildren<T>() {
            return m_GameObject.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>() {
            return m_GameObject.GetComponentsInChildren<T>();
        }
    }

    public class Behaviour : Component {
        internal bool m_Enabled = true;

        public bool enabled {
            get { return m_Enabled; }
            set {
                m_Enabled = value;
                Engine.Sync(this);
            }
        }

        public bool isActiveAndEnabled {
            get { return m_Enabled && gameObject.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour {
        internal bool awoken, live, started;

        public Coroutine StartCoroutine(IEnumerator routine) {
            var c = new Coroutine { owner = this, routine = routine };
            Engine.routines.Add(c);
            Engine.Step(c);
            return c;
        }

        public Coroutine StartCoroutine(string methodName) {
            return StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));
        }

        public void StopAllCoroutines() {
            Engine.routines.ForEach(c => c.done |= c.owner == this);
        }

        /// <summary>
        /// Unity's print passes the message to Debug.Log; this stub writes it straight to standard
        /// output.
        /// </summary>
        public static void print(object message) {
            Console.WriteLine(message);
        }
    }

    public class Coroutine {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal int frame;
        internal double until;
    }

    public class WaitForSeconds {
        internal float seconds;

        public WaitForSeconds(float seconds) {
            this.seconds = seconds;
        }
    }

    public class SerializeField : Attribute {
    }

    public class HeaderAttribute : Attribute {
        /// <summary>
        /// The header text is dropped in this stub; in Unity it is shown above the field in the
        /// inspector.
        /// </summary>
        public HeaderAttribute(string header) {
        }
    }

    public class ContextMenu : Attribute {
        /// <summary>
        /// The item name is dropped in this stub; in Unity it labels the entry in the component's
        /// context menu.
        /// </summary>
        public ContextMenu(string itemName) {
        }
    }
}
