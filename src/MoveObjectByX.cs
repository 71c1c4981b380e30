/*
 * Horizontal-only version of the bounded drag. The object follows the pointer's x within ToLeft
 * and ToRigth of its starting x, keeping its y and z. The RaycastController on BookController is
 * disabled while dragging. On release the position is pulled just inside any crossed bound, then
 * any AnimatorSprite, AnimationSprites and InteractableObject_Base on the object are triggered.
 */
using UnityEngine;

public class MoveObjectByX : MonoBehaviour
{
    #region SERIALIZE

    [SerializeField]
    private float ToLeft;
    [SerializeField]
    private float ToRigth;

    #endregion

    Vector3 handleToOriginVector;      //remember touch offset when grabbing a handle so the object doesn't snap to the touch position
    GameObject controller;
    float startposition;
    float x;

    void Start()
    {
        // An object named BookController with a RaycastController must exist, or the mouse
        // handlers fail.
        controller = GameObject.Find("BookController");
        startposition = this.transform.position.x;
    }

    void OnMouseDown()
    {
        controller.GetComponent<RaycastController>().enabled = false;
        handleToOriginVector = transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }

    void OnMouseDrag()
    {
        // Tests the position before this frame's move, so the last step can overshoot a bound, and
        // dragging then stops until release. For example, with start 0 and ToRigth 3, the object
        // can jump from 2.8 to 3.4 and stay there.
        if (startposition - ToLeft <= this.transform.position.x)
        {
            if (startposition + ToRigth >= this.transform.position.x)
            {
                Vector3 handleTarget = Camera.main.ScreenToWorldPoint(Input.mousePosition) + handleToOriginVector;
                x = handleTarget.x;
                transform.position = new Vector3(x, transform.position.y, transform.position.z);     //move the handle with maintained offset
            }
        }
    }

    void OnMouseUp()
    {      //handle positioning when the touch is over
        // An overshoot is corrected to 0.01 inside the bound. For example, with start 0 and
        // ToRigth 3, 3.4 becomes 2.99, so the next drag passes the check.
        if (startposition - ToLeft > this.transform.position.x)
        {
            this.transform.position = new Vector3(startposition - ToLeft + 0.01f, this.transform.position.y, this.transform.position.z);
        }
        if (startposition + ToRigth < this.transform.position.x)
        {
            this.transform.position = new Vector3(startposition + ToRigth - 0.01f, this.transform.position.y, this.transform.position.z);
        }
        controller.GetComponent<RaycastController>().enabled = true;
        var Anim = gameObject.GetComponent<AnimatorSprite>();
        var AnimSprites = gameObject.GetComponent<AnimationSprites>();
        if (Anim != null)
            Anim.DoSomething();
        if (AnimSprites != null)
            AnimSprites.DoSomething();

        var interactableObject = gameObject.GetComponent<InteractableObject_Base>();
        if (interactableObject != null)
        {
            interactableObject.DoSomething();
        }
    }
}
