/*
 * Shows the language panel at start until the "LangPanel" key exists; Lang toggles the panel and
 * sets that key, but only while ChekChooseLang.flag is false.
 */
using UnityEngine;

public class ChangeLang : MonoBehaviour {
    [SerializeField] private GameObject LangPanel;
    void Start() {
        if ((PlayerPrefs.HasKey("LangPanel")) == false) {
            LangPanel.SetActive(true);
        }
    }
    public void Lang() {
        if (ChekChooseLang.flag == false) {
            if ((PlayerPrefs.HasKey("LangPanel")) != true) {
                PlayerPrefs.SetInt("LangPanel", 1);
            }
            LangPanel.SetActive(!LangPanel.activeSelf);
        }
    }
}
