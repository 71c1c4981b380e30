/*
 * Keeps the attached Text enabled and non-empty, writing English into it on enable and on any
 * frame it is found disabled or empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextLang : MonoBehaviour {
    private Text text;
    private void OnEnable () {
        text = this.GetComponent<Text> ();
        chek ();

    }
    private void Update () {
        if (!text.enabled || text.text == string.Empty) {
            chek ();
        }
    }
    private void chek () {
        if (text) { text.enabled = true; }
        if (text.text == string.Empty) { text.text = "English"; }
    }
}
