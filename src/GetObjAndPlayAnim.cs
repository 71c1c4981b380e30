/*
 * Snaps GetObject onto this object's position: once within Radius it is pulled in at MoveSpeed,
 * and on arrival its animations and those of AnyElseObject play once. The static IsInObj counts
 * how many of these points are occupied, which BigObjectAnimation compares with its own count.
 */
using UnityEngine;

public class GetObjAndPlayAnim : MonoBehaviour {

    public GameObject GetObject;
    public GameObject AnyElseObject;
    public float Radius = 2f;
    public float MoveSpeed = 10f;
    private Vector2 MainObjPos;
    private Vector2 ConnectObj;
    private Vector2 dir;
    private float move;
    private float dist;
    private bool repid = true;
    private bool IsIn;
    /// <summary>
    /// Shared by every instance; this class only increments and decrements it.
    /// </summary>
    public static int IsInObj;

    void Start() {
        // The target point is fixed here, so moving this object later does not move it.
        ConnectObj = gameObject.transform.position;
    }

    void Update() {
        if (GetObject != null)
            MainObjPos = GetObject.transform.position;
        MainObjPlay();
    }

    void MainObjPlay() {
        if (GetObject != null) {
            float dist = (MainObjPos - ConnectObj).magnitude;
            if (dist < Radius)
                GoToPoint();

            // Equality holds once the clamped final step lands on the point; repid makes the
            // animations fire once per arrival.
            if (MainObjPos == ConnectObj && repid) {
                AnimatorSprite animatorSprite = GetObject.GetComponent<AnimatorSprite>();
                if (animatorSprite != null)
                    animatorSprite.DoSomething();
                AnimationSprites animationSprites = GetObject.GetComponent<AnimationSprites>();
                if (animationSprites != null)
                    animationSprites.DoSomething();
                repid = false;
                IsIn = true;
                IsInObj++;
                
                if (AnyElseObject != null) {
                    AnimatorSprite animatorSprite1 = AnyElseObject.GetComponent<AnimatorSprite>();
                    if (animatorSprite1 != null)
                        animatorSprite1.DoSomething();
                    AnimationSprites animationSprites1 = AnyElseObject.GetComponent<AnimationSprites>();
                    if (animationSprites1 != null)
                        animationSprites1.DoSomething();
                }
            }
            
            // Moving the object off the point rearms repid and decrements IsInObj, so with two of
            // two points filled, removing one takes the counter from 2 to 1.
            if (MainObjPos != ConnectObj && IsIn) {
                repid = true;
                IsIn = false;
                IsInObj--;
            }
        }
    }

    private void GoToPoint() {
        dir = ConnectObj - MainObjPos;
        dist = dir.magnitude;
        dir = dir.normalized;
        move = MoveSpeed * Time.deltaTime;
        if (move > dist)
            move = dist;
        // dir is in world space, so the step is too, whatever GetObject's rotation.
        GetObject.transform.Translate(dir * move, Space.World);
    }
}
