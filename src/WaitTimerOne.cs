using System.Collections;
using UnityEngine;

public class WaitTimerOne : MonoBehaviour {
    TurnOffPage turnOffPage;
    SettingOff settingOff;
    private Animator animator;
    private SpriteRenderer strelochka;
    [SerializeField]
    //время от которого будет начинаться анимация
    private float TimeForWaitToStart = default;
    [SerializeField]
    //нужно ли проигрывать анимацию один раз, если да, то проставить true
    private bool PlayOneTime = true;
    void Start () {
        animator = this.GetComponent<Animator> ();
    }
    void Update () {
        if (Input.anyKeyDown) {
            //останавливаем анимацию
            StopAllCoroutines ();
            animator.SetBool ("Do", false);
            StartCoroutine (WaitForPlayer ());
        }
    }
    void OnEnable () {

        // Waiting also starts each time the object is enabled.
        StartCoroutine (WaitForPlayer ());
    }

    //ожидание того, когда игрок начнет какие-либо действия

    IEnumerator WaitForPlayer () {
        yield return new WaitForSeconds (TimeForWaitToStart);
        //ищем какие-либо окна, информирующие игрока
        turnOffPage = FindObjectOfType<TurnOffPage> ();
        settingOff = FindObjectOfType<SettingOff> ();
        // The hint plays only if no TurnOffPage or SettingOff is active in the scene.
        if (turnOffPage == null && settingOff == null) {
            //включаем анимацию, игрок все равно не начал играть
            animator.SetBool ("Do", true);
        }
        // With PlayOneTime the hint shows for 6.3 s, then turns off and the wait starts over, so
        // with a 5 s wait it shows at 5 s, stops at 11.3 s and shows again at 16.3 s. Without it
        // the hint stays on until input.
        if (PlayOneTime) {
            yield return new WaitForSeconds (6.3f);
            animator.SetBool ("Do", false);
            StartCoroutine (WaitForPlayer ());
        }
    }
}
