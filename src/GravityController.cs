/*
 * Start and Update are empty; setGravity shifts 2D gravity's x by val, clamped to -9 through 9,
 * keeping y.
 */
using UnityEngine;

public class GravityController : MonoBehaviour{

    void Start() {

    }

    void Update() {
        
    }

    private void setGravity(float val) {
        float gravityX = Physics2D.gravity.x;
        float gravityY = Physics2D.gravity.y;
        gravityX = Mathf.Clamp(gravityX + val, -9, 9);
        Physics2D.gravity = new Vector2(gravityX, gravityY);
    }
}
