/*
 * Hides panel on any key or click unless the selected UI object is this one or No; Close quits the
 * application.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CloseApp : MonoBehaviour {

    public GameObject panel;
	public GameObject No;
    void Update() {
        if (Input.anyKeyDown && EventSystem.current.currentSelectedGameObject != this.gameObject && EventSystem.current.currentSelectedGameObject != No) {
            panel.SetActive(false);
        }
    }

	public void Close() {
		Application.Quit();
	}
}
