using UnityEngine;

public class PlayAnimatorByRadius : MonoBehaviour {
    private GameObject obj;
    private Vector3 Position;
    public Transform[] objects;
    public float Radius = 5f;

    // Start is called before the first frame update
    void Start () {
        obj = this.gameObject;
    }

    // Update is called once per frame
    void Update () {
        // Position is refreshed every frame so a tap measures distance from where this object is
        // now.
        Position = obj.transform.position;
    }

    /// <summary>
    /// OnMouseUp fires only when this object has a collider and the release happens over it.
    /// </summary>
    private void OnMouseUp () {
        playAnimations ();
    }

    private void playAnimations () {
        foreach (Transform tr in objects) {
            // Distance is in world units, so with Radius 5 only targets closer than 5 units start
            // their animations.
            float dist = (Position - tr.position).magnitude;
            //Проверка попал ли расстояние в указанный в скрипте радиус
            if (dist < Radius) {
                //Запуск анимации мультяшек
                AnimatorSprite anim = tr.GetComponent<AnimatorSprite>();
                if (anim != null)
                    anim.DoSomething ();

                AnimationSprites animsp = tr.GetComponent<AnimationSprites>();
                if (animsp != null)
                    animsp.DoSomething ();
            }
        }
    }
}
