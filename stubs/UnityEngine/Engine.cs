// Stand-in for the Unity engine (not the engine itself): the player loop that the example host drives.
// It builds scenes registered in code, sends the messages in the order of creation and runs one frame a call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine {
    internal static class Engine {
        internal const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static int count, frameCount;
        internal static double now;
        internal static bool building, quit;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> routines = new List<Coroutine>();
        internal static List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        internal static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static int? pendingScene;
        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static HashSet<Tuple<Collider2D, Collider2D>> touching = new HashSet<Tuple<Collider2D, Collider2D>>();
        static GameObject pressed;
        static bool wasHeld;

        /// <summary>
        /// The host's input for the next frame: mouse button 0 held, a key pressed, a UI button clicked.
        /// </summary>
        internal static bool mouse, key;
        internal static Button click;

        internal static MethodInfo Method(Type type, string name) {
            string k = type.FullName + "." + name;
            MethodInfo m;
            if (!methods.TryGetValue(k, out m)) {
                for (Type t = type; m == null && t != null; t = t.BaseType)
                    m = t.GetMethod(name, Flags | BindingFlags.DeclaredOnly);
                methods[k] = m;
            }
            return m;
        }

        internal static void Log(Exception e, object script) {
            Console.WriteLine(e.GetType().Name + ": " + e.Message + " (" + script.GetType().Name + ")");
        }

        internal static void Send(Component c, string message, object arg = null) {
            MethodInfo m = Method(c.GetType(), message);
            if (m == null)
                return;
            try {
                m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
            } catch (TargetInvocationException e) {
                Log(e.InnerException, c);
            }
        }

        static void SendAll(GameObject go, string message, object arg = null) {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                if (b.live)
                    Send(b, message, arg);
        }

        static bool Active(MonoBehaviour b) {
            return !b.destroyed && !building && !b.gameObject.prefab && b.gameObject.activeInHierarchy;
        }

        /// <summary>
        /// Sends Awake (once), OnEnable or OnDisable where the behaviour's state has changed.
        /// </summary>
        internal static void Sync(Component c) {
            var b = c as MonoBehaviour;
            if (b == null)
                return;
            if (Active(b) && !b.awoken) {
                b.awoken = true;
                Send(b, "Awake");
            }
            bool on = Active(b) && b.enabled;
            if (on != b.live) {
                b.live = on;
                Send(b, on ? "OnEnable" : "OnDisable");
            }
            if (!Active(b))
                routines.ForEach(r => r.done |= r.owner == b);
        }

        internal static void SyncTree(GameObject go) {
            foreach (Component c in go.Tree(true).SelectMany(g => g.components).ToList())
                Sync(c);
        }

        internal static void Remove(Component c) {
            c.destroyed = true;
            Sync(c);
            var b = c as MonoBehaviour;
            if (b != null && b.awoken)
                Send(b, "OnDestroy");
        }

        /// <summary>
        /// Takes an object out of the scene: it gets no message and no search finds it.
        /// </summary>
        internal static GameObject Prefab(GameObject go, string path = null) {
            foreach (GameObject g in go.Tree(true)) {
                g.prefab = true;
                objects.Remove(g);
            }
            if (path != null)
                Resources.prefabs[path] = go;
            return go;
        }

        /// <summary>
        /// Sets a field by name, private ones included, as the editor's inspector does.
        /// </summary>
        internal static void Set(object target, string field, object value) {
            for (Type t = target.GetType(); t != null; t = t.BaseType) {
                FieldInfo f = t.GetField(field, Flags | BindingFlags.DeclaredOnly);
                if (f != null) {
                    f.SetValue(target, value);
                    return;
                }
            }
            throw new MissingFieldException(target.GetType().Name, field);
        }

        internal static void Load(int index) {
            foreach (GameObject go in objects.Where(g => g.transform.parent == null).ToList())
                Object.DestroyImmediate(go);
            building = true;
            scenes[index]();
            building = false;
            foreach (GameObject go in objects.ToList())
                foreach (Component c in go.components.ToList())
                    Sync(c);
        }

        static List<MonoBehaviour> Behaviours() {
            return objects.SelectMany(go => go.components.OfType<MonoBehaviour>()).OrderBy(b => b.id).ToList();
        }

        internal static void Step(Coroutine c) {
            try {
                if (!c.routine.MoveNext()) {
                    c.done = true;
                    return;
                }
            } catch (Exception e) {
                c.done = true;
                Log(e, c.owner);
                return;
            }
            var wait = c.routine.Current as WaitForSeconds;
            c.frame = frameCount;
            c.until = wait == null ? 0 : now + wait.seconds;
        }

        internal static Collider2D Under(Vector2 point) {
            // Returns the first enabled collider that contains the point, taking objects in
            // creation order, with no depth or distance ordering; Unity's mouse messages instead
            // use a ray cast from the camera.
            foreach (GameObject go in objects.Where(g => g.activeInHierarchy).ToList())
                foreach (Collider2D c in go.components.OfType<Collider2D>())
                    if (c.enabled && c.OverlapPoint(point))
                        return c;
            return null;
        }

        /// <summary>
        /// Runs one frame of the given length.
        /// </summary>
        internal static void Frame(float deltaTime) {
            now += deltaTime;
            frameCount++;
            Time.time = (float)now;
            Time.deltaTime = deltaTime;
            Input.down = mouse && !wasHeld;
            bool up = !mouse && wasHeld;
            wasHeld = mouse;
            Input.held = mouse;
            Input.anyKeyDown = Input.down || key || click != null;
            // What becomes active during the frame waits for the next one.
            List<MonoBehaviour> all = Behaviours().Where(b => b.live).ToList();
            foreach (MonoBehaviour b in all.Where(b => !b.started).ToList())
                if (b.live) {
                    b.started = true;
                    Send(b, "Start");
                }
            // FixedUpdate runs exactly once each frame, before the physics step, whatever
            // deltaTime is; Unity runs it on a fixed timestep, so zero or several times in a
            // frame.
            foreach (MonoBehaviour b in all)
                if (b.live && b.started)
                    Send(b, "FixedUpdate");
            Physics2D.Step(deltaTime);
            if (Input.down) {
                if (EventSystem.current)
                    EventSystem.current.currentSelectedGameObject = null;
                Collider2D hit = Under(Camera.main.ScreenToWorldPoint(Input.mousePosition));
                pressed = hit ? hit.gameObject : null;
                if (pressed)
                    SendAll(pressed, "OnMouseDown");
            } else if (mouse && pressed)
                SendAll(pressed, "OnMouseDrag");
            if (up && pressed) {
                SendAll(pressed, "OnMouseUp");
                pressed = null;
            }
            if (click) {
                EventSystem.current.currentSelectedGameObject = click.gameObject;
                if (click.interactable)
                    click.onClick.Invoke();
            }
            foreach (MonoBehaviour b in all)
                if (b.live && b.started)
                    Send(b, "Update");
            foreach (Coroutine c in routines.ToList())
                if (!c.done && c.frame < frameCount && now >= c.until - 0.0001)
                    Step(c);
            routines.RemoveAll(c => c.done);
            foreach (var d in destroys.Where(d => d.Value <= now + 0.0001).ToList()) {
                destroys.Remove(d);
                Object.DestroyImmediate(d.Key);
            }
            if (pendingScene != null) {
                Load(pendingScene.Value);
                pendingScene = null;
            }
            key = false;
            click = null;
        }

        /// <summary>
        /// Sends the messages of the colliders that began to overlap in this step.
        /// </summary>
        internal static void Touch(List<Collider2D> colliders) {
            var overlapping = new HashSet<Tuple<Collider2D, Collider2D>>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++) {
                    Collider2D a = colliders[i], b = colliders[j];
                    Bounds p = a.bounds, q = b.bounds;
                    // Overlap is tested only on axis-aligned bounds, so two circles touch as soon
                    // as their boxes do; Unity tests the colliders' actual shapes.
                    if (Math.Abs(p.center.x - q.center.x) > p.extents.x + q.extents.x || Math.Abs(p.center.y - q.center.y) > p.extents.y + q.extents.y)
                        continue;
                    var pair = Tuple.Create(a, b);
                    overlapping.Add(pair);
                    if (touching.Contains(pair))
                        continue;
                    // Only the Enter messages are sent, and to any overlapping pair, with or
                    // without a Rigidbody2D; Unity also sends Stay and Exit messages, and sends
                    // none when neither collider has a Rigidbody2D.
                    if (a.isTrigger || b.isTrigger) {
                        SendAll(a.gameObject, "OnTriggerEnter2D", b);
                        SendAll(b.gameObject, "OnTriggerEnter2D", a);
                    } else {
                        SendAll(a.gameObject, "OnCollisionEnter2D", new Collision2D { collider = b });
                        SendAll(b.gameObject, "OnCollisionEnter2D", new Collision2D { collider = a });
                    }
                }
            touching = overlapping;
        }
    }
}
