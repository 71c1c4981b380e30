using UnityEngine;

public class MoveObject : MonoBehaviour
{
    #region SERIALIZE

    [SerializeField]
    private float ToDown;
    [SerializeField]
    private float ToUp;
    [SerializeField]
    private float ToLeft;
    [SerializeField]
    private float ToRigth;
    
    #endregion

    Vector3 handleToOriginVector;      //remember touch offset when grabbing a handle so the object doesn't snap to the touch position
    GameObject controller;
    float startpositionX;
    float startpositionY;
    float y;
    float x;

    void Start()
    {
        // An object named BookController with a RaycastController must exist, or the mouse
        // handlers fail.
        controller = GameObject.Find("BookController");
        // Bounds are measured from the position at Start, not from wherever the object is later.
        startpositionX = this.transform.position.x;
        startpositionY = this.transform.position.y;
    }

    void OnMouseDown()
    {
        controller.GetComponent<RaycastController>().enabled = false;
        handleToOriginVector = transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }



    void OnMouseDrag()
    {
        // The check uses the position before this frame's move, so one frame can carry the object
        // past an edge, after which it stops moving until release. For example, with start x 0 and
        // ToRigth 2, a jump from x 1.9 to 2.5 is allowed, then x 2.5 fails the check.
        if (startpositionX - ToLeft <= this.transform.position.x)
        {
            if (startpositionX + ToRigth >= this.transform.position.x)
            {
                if (startpositionY - ToDown <= this.transform.position.y)
                {
                    if (startpositionY + ToUp >= this.transform.position.y)
                    {
                        Vector3 handleTarget =  Camera.main.ScreenToWorldPoint(Input.mousePosition) + handleToOriginVector;
                        y = handleTarget.y;
                        x = handleTarget.x;
                        transform.position = new Vector3(x, y, transform.position.z);                 //move the handle with maintained offset
                    }
                }
            }
        }
    }

    void OnMouseUp()
    {      //handle positioning when the touch is over
        // Each crossed edge is replaced by a point 0.01 inside it, so the next drag starts within
        // bounds and passes the checks. For example, with start x 0 and ToLeft 2, a release at
        // -2.4 becomes -1.99.
        if (startpositionX - ToLeft > this.transform.position.x)
        {
            this.transform.position = new Vector3(startpositionX - ToLeft + 0.01f, this.transform.position.y, this.transform.position.z);
        }
        if (startpositionX + ToRigth < this.transform.position.x)
        {
            this.transform.position = new Vector3(startpositionX + ToRigth - 0.01f, this.transform.position.y, this.transform.position.z);
        }
        if (startpositionY - ToDown > this.transform.position.y)
        {
            this.transform.position = new Vector3(this.transform.position.x, startpositionY - ToDown + 0.01f, this.transform.position.z);
        }
        if (startpositionY + ToUp < this.transform.position.y)
        {
            this.transform.position = new Vector3(this.transform.position.x, startpositionY + ToUp - 0.01f, this.transform.position.z);
        }
        // Book raycasts are re-enabled first, then each reaction on the object fires once per
        // release.
        controller.GetComponent<RaycastController>().enabled = true;
        var Anim = gameObject.GetComponent<AnimatorSprite>();
        var AnimSprites = gameObject.GetComponent<AnimationSprites>();
        if(Anim != null)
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
