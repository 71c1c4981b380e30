/*
 * When the device has a gyroscope, 2D physics gravity follows the gyro's gravity vector each
 * physics step, scaled by gravityScale; otherwise gravity is left unchanged.
 */
using UnityEngine;

public class GyroGravity : MonoBehaviour{
    private bool suported;
    private Gyroscope gyro;
    public float gravityScale = 20.0f;
    // Start is called before the first frame update
    void Start() {
        suported = SystemInfo.supportsGyroscope;
        if (suported) {
            gyro = Input.gyro;
            gyro.enabled = true;
            Physics2D.gravity = Vector2.zero;
        }
    }

    void FixedUpdate() { 
        if (suported) {
            Physics2D.gravity = new Vector2(gyro.gravity.x, gyro.gravity.y) * gravityScale;
        }
    }
}
