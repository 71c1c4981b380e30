/*
 * Restarts the delayed playback coroutine on every Voice component found in the scene.
 */
using UnityEngine;

// ReSharper disable once CheckNamespace
public class PlayVoice : MonoBehaviour {
    public void play () {
        Voice[] voices = FindObjectsOfType<Voice> ();
        foreach (Voice v in voices)
            v.GetComponent<Voice> ().Play ();
    }
}
