/*
 * On mouse release, swaps this object for Shar, either on every click or only on a second click
 * within 0.3 seconds, as Click selects.
 */
using UnityEngine;

public class ChangeHelpObject : MonoBehaviour {

    [SerializeField] private GameObject Shar;
    private float doubleClickStart;
    [SerializeField] private ChangeClick Click;

    enum ChangeClick { OneClick, DoubleClick };

    void OnMouseUp() {
        CheckClick();
    }

    void CheckClick() {
        if ((Time.time - doubleClickStart) <= 0.3f) {
            if (Click == ChangeClick.DoubleClick) {
                Change();
            }
            // Resetting to -1 makes a third quick click start a new pair rather than count as
            // another double click.
            doubleClickStart = -1;
        } else {
            doubleClickStart = Time.time;
        }
        if (Click == ChangeClick.OneClick) {
            Change();
        }
    }

    public void Change() {
        Shar.SetActive(true);
        gameObject.SetActive(false);
    }
}
