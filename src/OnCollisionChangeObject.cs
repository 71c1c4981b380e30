/*
 * Passes a mouse release on this object to the ChangeObject component on its parent, which is
 * cached on enable.
 */
using UnityEngine;

public class OnCollisionChangeObject : MonoBehaviour
{
    
    private GameObject parent;

    private void OnEnable()
    {
        parent = transform.parent.gameObject;
    }
    private void OnMouseUp()
    {
       parent.GetComponent<ChangeObject>().CheckClick();
    }

}
