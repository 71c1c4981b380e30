/*
 * Toggles one sound setting through SoundController and shows DisabledImage while that setting's
 * PlayerPrefs value is 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundButton : MonoBehaviour {
    [SerializeField]
    private SoundButtonType Type = default;
    public Image DisabledImage;
    public void Start () {
        // The enum name doubles as the PlayerPrefs key, so it must match the keys SoundController
        // writes.
        CheckImage (Type.ToString ());
    }
    public void DoSomething () {
        switch (Type) {
            case SoundButtonType.Music:
                SoundController.ToggleMusic ();
                // Checked after the toggle, so the overlay shows the newly saved value.
                CheckImage ("Music");
                break;
            case SoundButtonType.Sound:
                SoundController.ToggleSoundObjects ();
                CheckImage ("Sound");
                break;
            case SoundButtonType.Voice:
                SoundController.ToggleVoice ();
                CheckImage ("Voice");
                break;
        }
    }
    private void CheckImage (string PlayerPref) {
        // A missing key reads as 0 and shows the overlay.
        int val = PlayerPrefs.GetInt (PlayerPref);
        if (val == 0) {
            DisabledImage.enabled = true;
        } else {
            DisabledImage.enabled = false;
        }
    }

    public enum SoundButtonType {
        Music, Sound, Voice
    }
}
