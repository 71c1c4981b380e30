/*
 * On each click, a coroutine goes through the objects in order, calls DoSomething on any
 * AnimatorSprite or AnimationSprites component found, then waits that object's PauseTime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayAnimationByClick : MonoBehaviour
{
    [SerializeField] GameObject[] ObjectsWithAnimation;
    /// <summary>
    /// Indexed in step with ObjectsWithAnimation, so it needs at least as many entries.
    /// </summary>
    [SerializeField] float[] PauseTime;

    private void OnMouseDown()
    {
        // A new click starts another run without stopping earlier ones.
        StartCoroutine("TimeCounter");
    }

    IEnumerator TimeCounter()
    {
        for (int i = 0; i < ObjectsWithAnimation.Length; i++)
        {
            var chekAnimator = ObjectsWithAnimation[i].GetComponent<AnimatorSprite>();
            if (chekAnimator != null)
            {
                chekAnimator.DoSomething();
            }

            var chekAnimation = ObjectsWithAnimation[i].GetComponent<AnimationSprites>();
            if (chekAnimation != null)
            {
                chekAnimation.DoSomething();
            }
            
            yield return new WaitForSeconds(PauseTime[i]);
        }
    }
}
