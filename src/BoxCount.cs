/*
 * Counts listed objects that enter this trigger: each is deactivated and counted up from 0 or down
 * from the list length, the Text shows the number, and reaching the end fires the Animator "Start"
 * trigger and plays the AudioSource when present. Enabling this object reactivates every listed
 * object and resets the count.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoxCount : MonoBehaviour {

    public enum CountType { StraightCount, BackCount };
    [SerializeField] private CountType m_CountType;
    [SerializeField] private GameObject[] Objects;
    [SerializeField] private Text text;
    [SerializeField] private float DestroyTime = 0.5f;
    private int count;

    private void OnEnable() {
        foreach (GameObject item in Objects) {
            InteractableFreeObject freeObject = item.GetComponent<InteractableFreeObject>();
            if (freeObject) {
                freeObject.OnDoubleClick();
            }
            item.SetActive(true);
            // Start reruns once per listed item, giving the same reset each time.
            Start();
        }
    }

    void Start() {
        if (m_CountType == CountType.BackCount) {
            count = Objects.Length;
        } else {
            count = 0;
        }
        text.text = count.ToString();
    }

    void OnTriggerEnter2D(Collider2D other) {
        foreach (GameObject item in Objects) {
            if (other.gameObject == item) {
                item.SetActive(false);
                if (m_CountType == CountType.BackCount) {
                    count = count-1;
                    // With three objects in BackCount mode the count goes 3, 2, 1, 0 and the third
                    // object triggers finalStep.
                    if (count == 0) {
                        finalStep();
                    }
                } else {
                    count = count + 1;
                    if (count == Objects.Length) {
                        finalStep();
                    }
                }
                text.text = count.ToString();
            }
        }
        
    }

    private void finalStep() {
        Animator anim = GetComponent<Animator>();
        if (anim) {
            anim.SetTrigger("Start");
        }
        AudioSource audioSource = GetComponent<AudioSource>();
        if (audioSource) {
            audioSource.Play();
        }
    }
}
