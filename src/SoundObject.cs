/*
 * Registers each instance in SoundController's sound list while it exists and each frame enables
 * or disables its AudioSource to match the Sound preference.
 */
using System.Collections.Generic;
using UnityEngine;

// ReSharper disable once CheckNamespace
public class SoundObject : MonoBehaviour {
    void Awake () {
        SoundController.m_SoundObjects.Add (this);
    }

    private void Update () {
        AudioSource audio = this.gameObject.GetComponent<AudioSource> ();
        // Values other than 0 and 1 leave the source unchanged.
        if (PlayerPrefs.GetInt ("Sound") == 1) {
            audio.enabled = true;
        }
        if (PlayerPrefs.GetInt ("Sound") == 0) {
            audio.enabled = false;

        }
    }

    void OnDestroy () {
        SoundController.m_SoundObjects.Remove (this);
    }
}
