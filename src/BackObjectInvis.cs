/*
 * Works like BackObject, except that once the return deadline passes away from start it first
 * fades the sprite's alpha to zero at SpeedOff per second, only then moves it back, and fades it
 * in at SpeedOn while at start.
 */
using UnityEngine;

public class BackObjectInvis : BackObject {

    SpriteRenderer spriteRenderer;
    public float SpeedOff = 1;
    public float SpeedOn = 1;

    void Start() { 
        obj = gameObject;
        start = obj.transform.position;
        spriteRenderer = obj.GetComponent<SpriteRenderer>();
    }

    void OnMouseDrag() { 
        time = Time.time + timeback;
    }

	void OnMouseDown() {        
	}

    void Update() {
        Color color = spriteRenderer.color;
        moveTo = obj.transform.position;
        if (start != moveTo && Time.time > time) {
            color.a -= SpeedOff * Time.deltaTime;
            color.a = Mathf.Clamp(color.a, 0, 1);
            spriteRenderer.color = color;
            // Movement starts only when fully transparent; with SpeedOff 1 that takes one second
            // from opaque.
            if (color.a == 0)
                GoBack();
        }
        if (start == moveTo) {
            color.a += SpeedOn * Time.deltaTime;
            color.a = Mathf.Clamp(color.a, 0, 1);
            spriteRenderer.color = color;
        }
    }
}
