/*
 * Responds to taps by playing sounds, spawning an object that lasts a short time and may get a
 * random push, and switching an Animator between its Start and Stop triggers. The started flag
 * records that Start was sent. A second tap either stops the animation or restarts it, depending
 * on StopByClick and OneShot. TimeCounter blocks every start while a spawn cooldown runs, and the
 * TimeCount coroutine clears it after WaitForSeconds seconds.
 */
using System.Collections;
using UnityEngine;

public class InstAnimObject : InteractableObject_Base
{
    [SerializeField]
    private float LifeTime = 10f;

    [Header("Instantiate Object")]
    [SerializeField]
    private GameObject InstantiateObject;
    [SerializeField]
    private float InstPosX;
    [SerializeField]
    private float InstPosY;
    [SerializeField]
    private float WaitForSeconds;
    [SerializeField]
    private bool OneShotInst = true;
    [Header("Add Force To")]
    [SerializeField]
    private bool EnableAddForce = true;
    [SerializeField]
    private float ForceToXFrom;
    [SerializeField]
    private float ForceToXTo;
    [SerializeField]
    private float ForceToYFrom;
    [SerializeField]
    private float ForceToYTo;
    [Header("Animation Object")]
    [SerializeField]
    private bool StopByClick;
    [SerializeField]
    private bool OneShot;
    public bool TimeCounter = false;



    public bool started = false;
    Animator animator;
    Transform Chaild;
    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
        // If TimeCounter is already set when the scene starts, this holds off the first tap for
        // WaitForSeconds seconds; otherwise the coroutine ends at once.
        StartCoroutine(TimeCount());
    }

    public override void DoSomething()
    {
        if (!started)
        {
            if (TimeCounter == false)
            {
                base.DoSomething();
                if (InstantiateObject)
                {

                    GameObject obj = Instantiate(InstantiateObject, new Vector2(transform.position.x + InstPosX, transform.position.y + InstPosY), transform.rotation);
                    // The spawned object is given the same parent as this object, so it lives in
                    // the same page hierarchy.
                    obj.transform.parent = transform.parent;
                    // Later taps are ignored until TimeCount clears this flag.
                    TimeCounter = true;
                        StartCoroutine(TimeCount());
                    if (EnableAddForce)
                    {
                        // Picks a random impulse on each axis between the From and To values and
                        // applies it in the spawned object's local frame. For example, X from 1 to
                        // 3 and Y from 4 to 6 might give (2.2, 5.1). The prefab needs a
                        // Rigidbody2D when EnableAddForce is on.
                        obj.GetComponent<Rigidbody2D>().AddRelativeForce(new Vector2(Random.Range(ForceToXFrom, ForceToXTo), Random.Range(ForceToYFrom , ForceToYTo)), ForceMode2D.Impulse);
                    }
                    Destroy(obj, LifeTime);
                    // With OneShotInst, this component is removed when the frame ends, so later
                    // taps no longer reach it. The Start trigger below still fires for this tap.
                    if (OneShotInst)
                        Destroy(this);
                }
                animator.SetTrigger("Start");
                started = true;
            }

        }
        else
        {
            // With StopByClick, a repeat tap sends Stop. OneShot leaves started set, so the object
            // can't be started again.
            if (StopByClick)
            {
                animator.SetTrigger("Stop");
                if (!OneShot)
                {
                    started = false;
                    
                }
            }
            else
            {

                // Without StopByClick, a repeat tap restarts the animation: it sends Stop, clears
                // started and runs the start path again, including sounds and spawning. With
                // OneShot the tap is ignored.
                if (!OneShot)
                {
                    animator.SetTrigger("Stop");
                    started = false;
                    DoSomething();
                }
            }
        }
    }

    /// <summary>
    /// Clears started so the next tap takes the start path. It sends no animator trigger.
    /// </summary>
    public void Stop()
    {
        started = false;
    }
    /// <summary>
    /// Waits only while TimeCounter is set, then clears it so taps are accepted again.
    /// </summary>
    IEnumerator TimeCount()
    {
        if (TimeCounter)
        {
            yield return new WaitForSeconds(WaitForSeconds);
            TimeCounter = false;
        }
    }
}
