// Stand-in for the Unity engine (not the engine itself): the UI types, the button listener type and the
// event system, with only the members that the book's scripts and the example host call.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI {
    public class Graphic : Behaviour {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Text : Graphic {
        public string text = "";
    }

    public class Image : Graphic {
        public Sprite sprite;
    }

    public class Selectable : Behaviour {
        public bool interactable = true;
    }

    public class Button : Selectable {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class Scrollbar : Selectable {
        public float value;
    }

    public class Dropdown : Selectable {
        public List<OptionData> options = new List<OptionData>();
        public int value;

        public void ClearOptions() {
            options.Clear();
        }

        public class OptionData {
            public string text;

            public OptionData(string text) {
                this.text = text;
            }
        }
    }

    public class ScrollRect : Behaviour {
        public RectTransform content;
    }
}

namespace UnityEngine.Events {
    public delegate void UnityAction();

    public class UnityEvent {
        List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) {
            calls.Add(call);
        }

        public void Invoke() {
            foreach (UnityAction call in calls.ToArray())
                try {
                    call();
                } catch (Exception e) {
                    Engine.Log(e, call.Target);
                }
        }

        /// <summary>
        /// A call to a component inside a cloned hierarchy goes to the clone's component, as one wired in the editor.
        /// </summary>
        internal UnityEvent Clone(Dictionary<Object, Object> map) {
            var e = new UnityEvent();
            foreach (UnityAction call in calls) {
                Object target;
                e.calls.Add(call.Target is Object && map.TryGetValue((Object)call.Target, out target) ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, call.Method) : call);
            }
            return e;
        }
    }
}

namespace UnityEngine.EventSystems {
    public class EventSystem : MonoBehaviour {
        public static EventSystem current;
        public GameObject currentSelectedGameObject;

        void OnEnable() {
            current = this;
        }
    }
}
