// Stand-in for the Unity engine (not the engine itself): 2D colliders, bodies and the physics step, with
// only the members that the book's scripts and the example host call.
using System.Linq;

namespace UnityEngine {
    public enum RigidbodyType2D { Dynamic, Kinematic }

    public enum ForceMode2D { Impulse }

    public abstract class Collider2D : Behaviour {
        public bool isTrigger;

        public abstract Bounds bounds { get; }

        public bool OverlapPoint(Vector2 point) {
            Bounds b = bounds;
            return System.Math.Abs(point.x - b.center.x) <= b.extents.x && System.Math.Abs(point.y - b.center.y) <= b.extents.y;
        }
    }

    public class BoxCollider2D : Collider2D {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        public override Bounds bounds {
            get {
                Vector3 s = transform.localScale;
                return new Bounds {
                    center = transform.position + new Vector3(offset.x * s.x, offset.y * s.y, 0),
                    extents = new Vector3(size.x * s.x / 2, size.y * s.y / 2, 0)
                };
            }
        }
    }

    public class Rigidbody2D : Component {
        public RigidbodyType2D bodyType;
        public Vector2 velocity;

        /// <summary>
        /// An impulse on a body of mass 1, along the body's own axes.
        /// </summary>
        public void AddRelativeForce(Vector2 force, ForceMode2D mode) {
            velocity = velocity + (Vector2)(transform.rotation * force);
        }
    }

    public class Collision2D {
        public Collider2D collider;
    }

    public struct RaycastHit2D {
        public Collider2D collider;

        public static implicit operator bool(RaycastHit2D hit) {
            return hit.collider;
        }
    }

    public static class Physics2D {
        public static Vector2 gravity = new Vector2(0, -9.81f);

        /// <summary>
        /// Finds the enabled collider under the origin point; the scripts cast along z.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) {
            return new RaycastHit2D { collider = Engine.Under(origin) };
        }

        /// <summary>
        /// Dynamic bodies gain gravity and move by their velocity; then overlaps begun send their messages.
        /// </summary>
        internal static void Step(float deltaTime) {
            var active = Engine.objects.Where(go => go.activeInHierarchy).ToList();
            foreach (Rigidbody2D body in active.SelectMany(go => go.components.OfType<Rigidbody2D>()))
                if (body.bodyType == RigidbodyType2D.Dynamic) {
                    body.velocity = body.velocity + gravity * deltaTime;
                    body.transform.position = body.transform.position + (Vector3)(body.velocity * deltaTime);
                }
            Engine.Touch(active.SelectMany(go => go.components.OfType<Collider2D>()).Where(c => c.enabled).ToList());
        }
    }
}
