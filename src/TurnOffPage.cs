/*
 * While this object is enabled, every active PageElement object is hidden; on disable the same
 * objects, remembered from OnEnable, are shown again.
 */
using UnityEngine;

public class TurnOffPage : MonoBehaviour {
    private PageElement[] pages;
    private void OnEnable () {
        pages = FindObjectsOfType<PageElement> ();
        if (pages != null) {
            for (int i = 0; i < pages.Length; i++) {
                pages[i].gameObject.SetActive (false);
            }
        }
    }
    private void OnDisable () {
        if (pages != null) {
            for (int i = 0; i < pages.Length; i++) {
                pages[i].gameObject.SetActive (true);
            }
        }
    }
}
