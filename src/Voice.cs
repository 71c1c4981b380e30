/*
 * Registers each instance in SoundController's voice list while it exists and plays its
 * AudioSource WaitForSeconds seconds after each enable or Play call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// ReSharper disable once CheckNamespace
public class Voice : MonoBehaviour {
    public float WaitForSeconds = 2f;
    void Awake () {
        SoundController.m_Voice.Add (this);
    }
    IEnumerator TimeCounterVoice () {
        //ждать нужное кол-во секунд, чтобы заржал конь
        yield return new WaitForSeconds (this.WaitForSeconds);
        AudioSource audio = this.gameObject.GetComponent<AudioSource> ();
        // Skipped if the source got disabled during the wait or Voice is not 1.
        if (audio.isActiveAndEnabled && PlayerPrefs.GetInt ("Voice") == 1) {
            audio.Play ();
        }
    }
    void OnEnable () {
        StartCoroutine (TimeCounterVoice ());
    }

    public void Play () {
        StartCoroutine ("TimeCounterVoice");
    }

    void OnDestroy () {
        SoundController.m_Voice.Remove (this);
    }
}
