using UnityEngine;

public class MoveObjectByY : MonoBehaviour
{
    #region SERIALIZE

    [SerializeField]
    private float ToDown;
    [SerializeField]
    private float ToUp;
    
    #endregion

    Vector3 handleToOriginVector;      //remember touch offset when grabbing a handle so the object doesn't snap to the touch position
    GameObject controller;
    float startposition;
    float y;

    void Start()
    {
        // An object named BookController with a RaycastController must exist, or the mouse
        // handlers fail.
        controller = GameObject.Find("BookController");
        startposition = this.transform.position.y;
    }

    void OnMouseDown()
    {
        controller.GetComponent<RaycastController>().enabled = false;
        handleToOriginVector = transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }

    void OnMouseDrag()
    {
        // Tests the position before this frame's move, so the last step can overshoot a bound, and
        // dragging then stops until release. For example, with start 0 and ToUp 3, the object can
        // jump from 2.8 to 3.4 and stay there.
        if (startposition - ToDown <= this.transform.position.y)
        {
            if (startposition + ToUp >= this.transform.position.y)
            {
                Vector3 handleTarget =  Camera.main.ScreenToWorldPoint(Input.mousePosition) + handleToOriginVector;
                y = handleTarget.y;
                transform.position = new Vector3(transform.position.x, y, transform.position.z);     //move the handle with maintained offset
            }
        }
    }

    void OnMouseUp()
    {      //handle positioning when the touch is over
        if (startposition - ToDown > this.transform.position.y)
        {
            this.transform.position = new Vector3(this.transform.position.x, startposition - ToDown + 0.01f, this.transform.position.z);
        }
        if (startposition + ToUp < this.transform.position.y)
        {
            this.transform.position = new Vector3(this.transform.position.x, startposition + ToUp - 0.01f, this.transform.position.z);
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
