/*
 * Watches the shared GetObjAndPlayAnim.IsInObj counter and, when it equals CountOfObject, plays
 * the animations of every AllObj entry once; playchek is rearmed only after the counter moves off
 * that value again.
 */
using UnityEngine;

public class BigObjectAnimation : MonoBehaviour {

    public GameObject[] AllObj;
    public int CountOfObject;
    private bool chekforfalse;
    private bool playchek = true;

    void Start () {
	}

    void Update () {
        if (GetObjAndPlayAnim.IsInObj == CountOfObject) {
            chekforfalse = true;
            if (playchek)
                PlayAnim();
        }
        // chekforfalse records that the target count was reached, so leaving it resets playchek
        // for the next match.
        if (GetObjAndPlayAnim.IsInObj != CountOfObject && chekforfalse) {
            chekforfalse = false;
            playchek = true;
        }
    }

    private void PlayAnim() {
        foreach (GameObject item in AllObj) {
            AnimatorSprite animatorSprite = item.GetComponent<AnimatorSprite>();
            if (animatorSprite != null)
                animatorSprite.DoSomething();
            AnimationSprites animationSprites = item.GetComponent<AnimationSprites>();
            if (animationSprites != null)
                animationSprites.DoSomething();
        }
        playchek = false;
    }
}
