/*
 * On tap, plays the base sounds, spawns the prefab at this object's pose and destroys the copy
 * after LifeTime seconds. With OneShot the component removes itself, so it spawns only once.
 */
using UnityEngine;

public class InteractableInstantiateObject : InteractableObject_Base
{
    [SerializeField]
    private GameObject InstantiateObject;
    [SerializeField]
    private float LifeTime = 10f;
    [SerializeField]
    private bool OneShot = true;
    public override void DoSomething()
    {
        base.DoSomething();
        if (InstantiateObject)
        {
            GameObject obj = Instantiate(InstantiateObject, transform.position, transform.rotation);
            Destroy(obj, LifeTime);
            if (OneShot)
                Destroy(this);
        }
    }
}
