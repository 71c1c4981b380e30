/*
 * Returns a dragged object to its starting position: each drag frame pushes a deadline timeback
 * seconds ahead, and once Update finds that deadline passed while the object is away from start,
 * GoBack moves it there at MoveSpeed.
 */
using UnityEngine;

public class BackObject : MonoBehaviour {

    protected GameObject obj;
    protected Vector3 start;
    protected Vector3 moveTo;
    public float timeback; //время до автомат. возврата
    protected float time; // текущее время автомат. возвр.
    public float MoveSpeed = 10f;
    protected Vector3 dir;
    protected float move;
    protected float dist;

    void Start() {
        obj = gameObject;
        start = obj.transform.position;
    }

    void OnMouseDrag() { 
        time = Time.time + timeback;
    }

    void Update() {
        moveTo = obj.transform.position;
        if (start != moveTo && Time.time > time)
            GoBack();
    }

    protected void GoBack() {
        dir = start - moveTo;
        dist = dir.magnitude;
        dir = dir.normalized;
        move = MoveSpeed * Time.deltaTime;
        // Clamping to the remaining distance keeps the last step from overshooting start.
        if (move > dist) 
            move = dist;
        transform.Translate(dir * move, Space.World);
    }
}
