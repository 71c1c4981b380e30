/*
 * Sets up the language choice on enable: with no "NumberLang" key all options are hidden and the
 * language buttons shown, otherwise the saved option is shown; both paths set the static flag.
 * chek saves the index of the active option and clears flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ChekChooseLang : MonoBehaviour {
    [SerializeField] private GameObject[] LangsOn;
    [SerializeField] private GameObject EngChouse, RuChuose, No, Yes;
    public static bool flag;
    void OnEnable() {
        if ((PlayerPrefs.HasKey("NumberLang")) != true) {
            foreach (GameObject item in LangsOn) {
                item.SetActive(false);
            }
            EngChouse.SetActive(true);
            RuChuose.SetActive(true);
            No.SetActive(true);
            flag = true;
        } else {
            EngChouse.SetActive(false);
            RuChuose.SetActive(false);
            flag = true;
            int Num = PlayerPrefs.GetInt("NumberLang");
            LangsOn[Num].SetActive(true);
            No.SetActive(false);
            Yes.SetActive(true);
        }
    }
    public void chek() {
        for (int i = 0; i < LangsOn.Length; i++) {
            // With several options active, the highest index is the one saved.
            if (LangsOn[i].activeSelf) {
                flag = false;
                PlayerPrefs.SetInt("NumberLang", i);
            }
        }
    }
}
