/*
 * Hides the sprites of the direct children at start and shows them on tap. They are hidden again
 * after DelayAfter seconds, unless the delay is zero, in which case they stay visible.
 */
using System.Collections;
using UnityEngine;

public class InteractableStatic : InteractableObject_Base
{
   
    [SerializeField]
    private float DelayAfter;

    public override void DoSomething()
    {

        StartCoroutine(StartSomething());
    }

    private void Start()
    {
        EnableChilds(false);
    }

    IEnumerator StartSomething()
    {
        EnableChilds(true);
        if (DelayAfter != 0)
        {
            yield return new WaitForSeconds(DelayAfter);
            EnableChilds(false);
        }


        yield return null;
    }

    void EnableChilds(bool enable)
    {
        // Visits only direct children, and only each child's own SpriteRenderer, not deeper
        // descendants.
        foreach (Transform t in transform)
        {
            var spr = t.gameObject.GetComponent<SpriteRenderer>();
            if (spr)
            {
                spr.enabled = enable;
            }
        }
    }
}
