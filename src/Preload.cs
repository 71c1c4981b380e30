/*
 * Plays a sequence of splash slides, fading each Image in, holding it, fading it out and pausing,
 * then loads the scene at build index 1 and deactivates itself. count indexes the current slide,
 * flag selects fading in (true) or out (false), and time is the moment before which Update does
 * nothing, which serves every pause.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Preload : MonoBehaviour {
    public GameObject[] Preloader;
    private Image Image;
    private Image ImageChild;
    private int count;
    private bool changescene = false;

    public float SpeedOn = 1f;
    public float SpeedOff = 1f;
    private bool flag = true;
    private float time;
    public float Pause = 2f;
    public float PauseBetween = 1f;
    public float PauseOnStart = .5f;
    /// <summary>
    /// Each slide starts transparent and inactive, so each fade-in begins at alpha 0.
    /// </summary>
    private void Awake () {
        for (int i = 0; i < Preloader.Length; i++) {
            Image image = Preloader[i].GetComponent<Image> ();
            Color alpha = image.color;
            alpha.a = 0f;
            image.color = alpha;
            Preloader[i].SetActive (false);
        }
    }
    // Start is called before the first frame update
    void Start () {
        time = Time.time + PauseOnStart;
        Preloader[count].SetActive (true);
        count = 0;
    }

    // Update is called once per frame
    void Update () {
        // Checked before any indexing, so a count equal to Length never reads the array.
        if (count == Preloader.Length) {
            changescene = true;
            if (changescene) {
                SceneManager.LoadScene (1);
            }
            this.gameObject.SetActive (false);
            return;
        }
        if (Time.time > time) {
            Image = Preloader[count].GetComponent<Image> ();
            Color alpha = Image.color;
            //пропуск пустых слайдов
            if (Input.anyKeyDown) {
                // A skip waits only 0.1 seconds instead of the usual pauses.
                time = Time.time + 0.1f;
                Preloader[count].SetActive (false);
                count++;
                // The next slide starts by fading in, whichever phase the skipped one was in.
                flag = true;
                if (count != Preloader.Length) {
                    Preloader[count].SetActive (true);
                }
            }
            //появление слайда
            if (flag) {
                alpha.a += SpeedOn * Time.deltaTime;
                alpha.a = Mathf.Clamp (alpha.a, 0f, 1f);
                Image.color = alpha;
            }
            //пауза
            if (alpha.a == 1f) {
                // The fade-out block below also runs in this same frame, so the hold of Pause
                // seconds starts just under 1; with SpeedOn 1 the fade-in lasts about a second.
                flag = false;
                time = Time.time + Pause;
            }
            //исчезновение слайда
            if (alpha.a > 0f && !flag) {
                alpha.a -= SpeedOff * Time.deltaTime;
                alpha.a = Mathf.Clamp (alpha.a, 0f, 1f);
                Image.color = alpha;
            }
            //пауза
            if (alpha.a == 0f) {
                // Once fully faded, the slide is hidden and the next one is shown, with a wait of
                // PauseBetween before it starts fading in.
                Preloader[count].SetActive (false);
                time = Time.time + PauseBetween;
                flag = true;
                count++;
                if (count != Preloader.Length) {
                    Preloader[count].SetActive (true);
                }
            }
        }
    }
}
