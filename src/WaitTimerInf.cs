using System.Collections;
using UnityEngine;

public class WaitTimerInf : MonoBehaviour {
    TurnOffPage turnOffPage;
    SettingOff settingOff;
    private Animator animator;
    private SpriteRenderer strelochka;
    [SerializeField]
    //время от которого будет начинаться анимация
    private float TimeForWaitToStart = default;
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
        // After TimeForWaitToStart seconds the hint plays only if no TurnOffPage or SettingOff is
        // active in the scene.
        yield return new WaitForSeconds (TimeForWaitToStart);
        //ищем какие-либо окна, информирующие игрока
        turnOffPage = FindObjectOfType<TurnOffPage> ();
        settingOff = FindObjectOfType<SettingOff> ();
        if (turnOffPage == null && settingOff == null) {
            //включаем анимацию, игрок все равно не начал играть
            animator.SetBool ("Do", true);
        }
    }
}
