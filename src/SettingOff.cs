using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

//Этот скрипт для закрытие менюшки на ПК, где появляется настройка и помощь
public class SettingOff : MonoBehaviour {
    public Animator animator;
    public GameObject ButtonOn, ButtonOff;
    public GameObject Voice, Help, Cover, Music, Sound, Oglavlenie, Language;
    //редактируем анимацию для того чтобы настроеки закрывались правильно, если они уже открылись от этого зависит работает этот скрипт или нет
    public void turnOff () {
        // The "Start" trigger plays the closing animation; the button swap lets the panel be
        // opened again.
        animator.SetTrigger ("Start");
        ButtonOn.SetActive (true);
        ButtonOff.SetActive (false);
    }
    //Проверка нажата ли кнопка, которая выключает настройку. А также отдельная котнроллерная проверка для тех позиций кнопок, которые трогать не надо, чтобы не вызывать зацикленную функцию.
    private void Update () {
        // Any key or click closes the panel unless the selected UI object is the close button or
        // one of the panel's own buttons, so using those controls keeps it open. Needs an
        // EventSystem in the scene.
        if (Input.anyKeyDown && EventSystem.current.currentSelectedGameObject != ButtonOff && EventSystem.current.currentSelectedGameObject != Voice && EventSystem.current.currentSelectedGameObject != Music 
        && EventSystem.current.currentSelectedGameObject != Help && EventSystem.current.currentSelectedGameObject != Cover && EventSystem.current.currentSelectedGameObject != Oglavlenie 
        && EventSystem.current.currentSelectedGameObject != Sound && EventSystem.current.currentSelectedGameObject !=Language) {
            turnOff ();
        }
    }
}
