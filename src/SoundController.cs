/*
 * Stores the music, sound and voice switches as PlayerPrefs ints, 1 on and 0 off, and applies them
 * to one music AudioSource and to static SoundObject and Voice lists that those components fill
 * themselves. Start fills missing keys with 1 and copies this object's AudioSource and clips into
 * statics that the static methods use.
 */
using System.Collections.Generic;
using UnityEngine;

// ReSharper disable once CheckNamespace
public class SoundController : MonoBehaviour {
    public static List<SoundObject> m_SoundObjects = new List<SoundObject>();
    public static List<Voice> m_Voice = new List<Voice>();
    static AudioSource Music;
    public AudioSource m_Music;
    public static AudioClip CoverMusic, GameMusic;
    public AudioClip m_CoverMusic, m_GameMusic;
    void Start () {
        if (!PlayerPrefs.HasKey ("Music")) {
            PlayerPrefs.SetInt ("Music", 1);
        }
        if (!PlayerPrefs.HasKey ("Sound")) {
            PlayerPrefs.SetInt ("Sound", 1);
        }
        if (!PlayerPrefs.HasKey ("Voice")) {
            PlayerPrefs.SetInt ("Voice", 1);
        }
        GameMusic = m_GameMusic;
        CoverMusic = m_CoverMusic;
        Music = this.gameObject.GetComponent<AudioSource> ();
    }
    public static void ToggleMusic () {
        if (Music != null) {
        // getPref gives the inverted setting: stored 1 yields 0, so music stops and 0 is saved.
        int value = getPref ("Music");
        if (value == 0) Music.Stop (); else Music.Play ();
        PlayerPrefs.SetInt ("Music", value);
        }
    }

    public static void ToggleSoundObjects () {
        int value = getPref ("Sound");
        foreach (SoundObject go in m_SoundObjects) {
            AudioSource src = go.gameObject.GetComponent<AudioSource> ();
            // Turning sound on starts nothing here; SoundObject re-enables its sources from the
            // saved value.
            if (value == 0) src.Stop ();
        }
        PlayerPrefs.SetInt ("Sound", value);
    }

    public static void ToggleVoice () {
        int value = getPref ("Voice");
        foreach (Voice go in m_Voice) {
            AudioSource src = go.gameObject.GetComponent<AudioSource> ();
            // Volume becomes exactly 0 or 1 along with the stop or play.
            src.volume = value;
            if (value == 0) src.Stop ();
            else src.Play ();
        }
        PlayerPrefs.SetInt ("Voice", value);
    }

    public static void CheckForMusic () {
        if (!PlayerPrefs.HasKey ("Music")) {
            PlayerPrefs.SetInt ("Music", 1);
            Music.Play ();
        } else if (Music != null ) {
            if (PlayerPrefs.GetInt ("Music") == 0) Music.Stop (); else Music.Play ();
        }
    }

    public static int getPref (string PlayerPref) {
        int val = PlayerPrefs.GetInt (PlayerPref);
        // Any nonzero value maps to 0; 0, including a missing key, maps to 1.
        if (val != 0) { val = 0; } else { val = 1; }
        return val;
    }

    public static void CheckForCoverMusic (string PageType) {
        // Cover and Ads pages use CoverMusic, others GameMusic; the clip is changed and played
        // only when different, then stopped at once if music is off.
        if (PageType == BookElementsType_Base.Type.Cover.ToString () || PageType == BookElementsType_Base.Type.Ads.ToString ()) {
            if (Music.clip != CoverMusic) {
                Music.clip = CoverMusic;
                Music.Play ();
                if (PlayerPrefs.GetInt ("Music") == 0) Music.Stop ();
            } else return;
        } else if (Music.clip != GameMusic) {
            Music.clip = GameMusic;
            Music.Play ();
            if (PlayerPrefs.GetInt ("Music") == 0) Music.Stop ();
        }
    }
}
