/*
 * Plays the Sprites array once, frame by frame, on the SpriteRenderer when the object is
 * interacted with, then runs the base DoSomething. The stored coroutine handle stops a second run
 * from starting until the sequence has finished.
 */
using System.Collections;
using UnityEngine;

public class AnimationSprites : InteractableObject_Base {
    private Sprite m_Sprite;
    [SerializeField] private Sprite[] Sprites;
    [SerializeField] private float AnimationFPS = 20f;
    private Coroutine animationCoroutine;

    private void StartAnimation() {
        if (animationCoroutine == null)
            this.animationCoroutine = StartCoroutine(SomeAnimation());
    }

    private IEnumerator SomeAnimation() {
        int count = 0;
        while (count < Sprites.Length) {
            GetComponent<SpriteRenderer>().sprite = Sprites[count];
            count++;
            // At the default 20 FPS each frame shows for 0.05 seconds.
            yield return new WaitForSeconds(1 / AnimationFPS);
        }

        this.animationCoroutine = null;
        yield return null;
    }

    public override void DoSomething() {
        StartAnimation();
        base.DoSomething();
    }
}
