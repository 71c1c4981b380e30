/*
 * Drives an Animator with "Start" and "Stop" triggers on interaction; started tracks whether a run
 * is under way, and StopByClick and OneShot decide what a repeated DoSomething does.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class AnimatorSprite : InteractableObject_Base {
    [SerializeField] private bool StopByClick;
    [SerializeField] private bool OneShot;
    private bool started;
    private Animator animator;

    void Start() {
        animator = GetComponent<Animator>();
    }

    public override void DoSomething() {
        if (!started)
            StartCoroutine(animcor());
        else if (StopByClick) {
            animator.SetTrigger("Stop");
            if (!OneShot)
                started = false;
        } else if (!OneShot) {
            animator.SetTrigger("Stop");
            started = false;
            // With neither StopByClick nor OneShot set, a repeat click stops and at once restarts
            // the animation, because started is now false.
            DoSomething();
        }
    }
    
    public void Stop() {
        started = false;
    }

    IEnumerator animcor() {
        base.DoSomething();
        animator.SetTrigger("Start");
        started = true;
        yield return new WaitForSeconds(1);
        animator.SetTrigger("Stop");
    }
}
