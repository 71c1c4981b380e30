/*
 * On each enable, plays the attached AudioSource's clip when both the source and a clip exist.
 */
using UnityEngine;

// ReSharper disable once CheckNamespace
public class SecondVoiceObject : InteractableObject_Base {
    private void OnEnable () {
        AudioSource audio = this.GetComponent<AudioSource> ();
        if (audio != null && audio.clip != null) {
            audio.Play ();
        }
    }
}
