/*
 * Base tap behaviour: plays every AudioSource on this object that has a clip. Subclasses override
 * DoSomething and may call this version.
 */
using UnityEngine;

public class InteractableObject_Base : MonoBehaviour
{
    public virtual void DoSomething()
    {
       var sounds = GetComponents<AudioSource>();
        foreach (var item in sounds)
        {
            if (item == null || item.clip == null)
                continue;
            item.Play();
        }
    }
}
