/*
 * Lets the user drag a 2D physics object with the mouse, optionally locked to its starting row or
 * column, and throw it on release. Each drag frame sets the body's velocity toward the pointer and
 * also moves the transform. Dragging ends as soon as an edge point of the object touches a bounds
 * collider or the object hits something. The start pose is recorded on the first enable and
 * restored on later enables and on a double click. The body type switches between Dynamic and
 * Kinematic across mouse down, drag, release and collisions, and Horizontal objects are held
 * Kinematic once released.
 */
using UnityEngine;

public class InteractableFreeObject : InteractableObject_Base
{
    
    public enum ObjectBehaviour
    {
        Basic,
        Horizontal,
        Vertical
    }

    /// <summary>
    /// Static objects start Kinematic and Dynamic objects start Dynamic, as set in OnEnable.
    /// </summary>
    [SerializeField]
    enum TypeObject
    {
        Static,
        Dynamic
    }

    /// <summary>
    /// Enable turns on the double-click reset in OnMouseUp.
    /// </summary>
    [SerializeField]
    enum isDoubleClick
    {
        Enable,
        Disable
    }

    [SerializeField]
    private ObjectBehaviour m_ObjectBehaviour;
    [SerializeField]
    private Collider2D[] BoundsColliders;
    [SerializeField]
    TypeObject Type;
    [SerializeField]
    isDoubleClick DoubleClick;

    /// <summary>
    /// Only its z is read, left at the default zero, as the depth for the screen-to-world
    /// conversions.
    /// </summary>
    private Vector3 screenPoint;
    private Vector3 curScreenPoint;
    /// <summary>
    /// Offset from the pointer to the object, taken on mouse down, so the object keeps its grip
    /// point instead of snapping its centre to the pointer.
    /// </summary>
    private Vector3 offset;
    /// <summary>
    /// Cleared when the object touches a bound or collides, which ends the current drag until the
    /// next mouse down.
    /// </summary>
    bool enableDrag = true;
    private Rigidbody2D rig;
    /// <summary>
    /// Recorded on the first enable and restored on later enables and on a double click.
    /// CheckPosition also pins the locked axis to startPos.
    /// </summary>
    private Vector3 startPos;
    private Quaternion startRot;
    /// <summary>
    /// Time of the last release. It is set to -1 after a double click, so a third quick release
    /// starts a new pair instead of firing again.
    /// </summary>
    private float doubleClickStart;
    /// <summary>
    /// Body velocity sampled at the start of each drag frame, so on release it holds the velocity
    /// set in the previous drag frame.
    /// </summary>
    private Vector3 velocity;
    private bool firstPos = true;
    /// <summary>
    /// Multiplies the sampled drag velocity to give the throw speed on release.
    /// </summary>
    public float VelocityMult = 5;

    void OnEnable()
    {
        rig = GetComponent<Rigidbody2D>();
        // On a re-enable, the object goes back to its recorded pose. Position is restored only
        // when a Rigidbody2D exists; rotation is always restored.
        if (!firstPos)
        {
            if (rig)
            {
                gameObject.transform.position = startPos;
            }
            gameObject.transform.rotation = startRot;
        }
        // The first enable only records the pose, so the object's placement in the scene becomes
        // its reset pose. This block must stay after the restore block, or the first enable would
        // restore an empty pose.
        if (firstPos)
        {
            firstPos = false;
            startPos = transform.position;
            startRot = transform.rotation;
        }

        // A Rigidbody2D is required here. Static maps to Kinematic, so the object ignores gravity
        // until it is grabbed.
        if (Type == TypeObject.Dynamic)
        {
            rig.bodyType = RigidbodyType2D.Dynamic;
            
        }
        else
        {
            rig.bodyType = RigidbodyType2D.Kinematic;
        }
       
    }

    /// <summary>
    /// Pins y for Horizontal or x for Vertical to the start pose. For example, Horizontal with
    /// start (2,5) turns (4,7) into (4,5). Basic returns pos unchanged.
    /// </summary>
    private Vector3 CheckPosition(Vector3 pos)
    {
        if (m_ObjectBehaviour == ObjectBehaviour.Horizontal)
        {
            pos.y = startPos.y;
        }
        if (m_ObjectBehaviour == ObjectBehaviour.Vertical)
        {
            pos.x = startPos.x;
        }
        return pos;
    }

    private void OnMouseDown()
    {
        // Grabbing always makes the body Dynamic so the velocity set while dragging takes effect.
        rig.bodyType = RigidbodyType2D.Dynamic;
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        enableDrag = true;
    }

    private void OnMouseDrag()
    {
        // Sampled before this frame changes the velocity, so the value kept is last frame's drag
        // velocity.
        velocity = rig.velocity;
        if (enableDrag)
        {
            Vector3 cashedPos = transform.position;
            curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
            Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
            // The velocity is the world offset to the target, clamped to length 10. For example,
            // an offset of 30 by 40 becomes 6 by 8. The transform is then also moved directly.
            rig.velocity = new Vector2(curPosition.x - transform.position.x, curPosition.y - transform.position.y);
            rig.velocity = Vector3.ClampMagnitude(rig.velocity, 10f);
            transform.position = CheckPosition(curPosition);
            // If any edge midpoint now lies inside a bounds collider, the object goes back to
            // where it was at the start of this frame and the drag ends.
            if (checkBorders())
            {
                transform.position = cashedPos;
                enableDrag = false;
            }

        }
        else
        {
            // Once the drag has ended, a Horizontal object is made Kinematic so it stops where it
            // is.
            if (m_ObjectBehaviour == ObjectBehaviour.Horizontal)
            {
                rig.bodyType = RigidbodyType2D.Kinematic;
            }
        }
    }

    private void OnMouseUp()
    {
        // On release, Horizontal objects stay Kinematic and all others become Dynamic bodies that
        // fall or fly.
        if (m_ObjectBehaviour == ObjectBehaviour.Horizontal)
        {
            rig.bodyType = RigidbodyType2D.Kinematic;
        }
        else
        {
            rig.bodyType = RigidbodyType2D.Dynamic;
        }

        // Two releases within 0.3 seconds count as a double click. For example, releases at 5.0
        // and 5.25 reset the object, and the stored time then becomes -1.
        if (DoubleClick == isDoubleClick.Enable)
        {
            //OnDubbleClick
            if (Time.time - doubleClickStart <= 0.3f)
            {
                OnDoubleClick();
                doubleClickStart = -1;
            }
            else
            {
                doubleClickStart = Time.time;
            }
        }
        // Throws the object: a Dynamic body gets the last drag velocity times VelocityMult, so
        // (2,1) times 5 gives (10,5). A double click has just made the body Kinematic, so it isn't
        // thrown.
        if(rig.bodyType == RigidbodyType2D.Dynamic)
        {
            rig.velocity = velocity * VelocityMult;
        }
    }
    /// <summary>
    /// Freezes the body as Kinematic, or runs OnEnable to fetch the body when rig is missing, and
    /// then snaps the object back to its start pose.
    /// </summary>
    public void OnDoubleClick()
    {
        if (rig)
        {
            rig.bodyType = RigidbodyType2D.Kinematic;
        }
        else
        {
            OnEnable();
        }
        gameObject.transform.position = startPos;
        gameObject.transform.rotation = startRot;
    }

    /// <summary>
    /// Any collision ends the drag. Horizontal objects freeze as Kinematic, and all others stay
    /// under physics.
    /// </summary>
    void OnCollisionEnter2D(Collision2D coll)
    {
        enableDrag = false;
        if (m_ObjectBehaviour == ObjectBehaviour.Horizontal)
        {
            rig.bodyType = RigidbodyType2D.Kinematic;
        }
        else
        {
            rig.bodyType = RigidbodyType2D.Dynamic;
        }
    }

    /// <summary>
    /// Checks the midpoints of the right, left, top and bottom edges of this object's collider
    /// bounds against each bounds collider, and returns true at the first point found inside one.
    /// An empty array returns false. The centre itself is never tested.
    /// </summary>
    private bool checkBorders()
    {
        Collider2D collider = GetComponent<Collider2D>();
        foreach (var item in BoundsColliders)
        {
            var center = collider.bounds.center;
            var ext = collider.bounds.extents;
            #region ChekingPoints
            //   x-----x
            //   |     |
            //   | x   |
            //   |     |
            //   x-----x

            #region rightCheking
            if (checkIntersection(item, center + new Vector3(ext.x, 0, 0)))
            {
                return true;
            }
            #endregion

            #region leftCheking
            if (checkIntersection(item, center - new Vector3(ext.x, 0, 0)))
            {
                return true;
            }
            #endregion

            #region topCheking
            if (checkIntersection(item, center + new Vector3(0, ext.y, 0)))
            {
                return true;
            }
            #endregion

            #region bottomCheking
            if (checkIntersection(item, center - new Vector3(0, ext.y, 0)))
            {
                return true;
            }
            #endregion

            #endregion
        }
        return false;
    }
    /// <summary>
    /// True when the point lies inside the shape of col.
    /// </summary>
    private bool checkIntersection(Collider2D col, Vector3 point)
    {
        if (col.OverlapPoint(point))
        {
            return true;
        }
        return false;
    }
}
