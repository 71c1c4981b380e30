/*
 * On tap, shows the assigned image for DelayAfter seconds and then hides it. A zero delay does
 * nothing, and no sounds play because the base method isn't called.
 */
using System.Collections;
using UnityEngine;

public class InteractableBackground : InteractableObject_Base
{
    [SerializeField]
    private float DelayAfter;
    [SerializeField]
    private GameObject image;
    public override void DoSomething()
    {
        StartCoroutine(StartSomething());
    }


    IEnumerator StartSomething()
    {
        
        if (DelayAfter != 0)
        {
            image.SetActive(true);
            yield return new WaitForSeconds(DelayAfter);
            image.SetActive(false);
        }
       
            
        yield return null;
    }

   
}
