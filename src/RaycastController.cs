using UnityEngine;

public class RaycastController : MonoBehaviour {

    // Update is called once per frame
    void Update () {
        if (Input.GetMouseButtonDown (0)) {
            //conversion from screenpoint to vector point.
            Vector3 _v3Input = Input.mousePosition;
            // ScreenToWorldPoint takes its depth from z, so this object's z is used.
            _v3Input = new Vector3 (_v3Input.x, _v3Input.y, transform.position.z); //this just makes sure the incoming data has a z position.
            Vector3 v3Raycast = Camera.main.ScreenToWorldPoint (_v3Input); //and cast it to full 3d world space.

            // The ray runs 20 units along +z from the tapped point; only the first collider hit is
            // used, and one without InteractableObject_Base ignores the tap.
            RaycastHit2D hit = Physics2D.Raycast (new Vector2 (v3Raycast.x, v3Raycast.y), Vector3.forward, 20f);
            if (hit) {
                InteractableObject_Base interactableObject = hit.collider.gameObject.GetComponent<InteractableObject_Base> ();
                if (interactableObject) {
                    interactableObject.DoSomething ();

                }
            }
        }
    }
}
