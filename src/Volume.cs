/*
 * Each frame, sets the AudioSource volume to m_Volume unless the Sound preference is 0.
 */
using UnityEngine;

// ReSharper disable once CheckNamespace
public class Volume : MonoBehaviour {
    [SerializeField]
    float m_Volume = default;
    void Update () {
        
        if (PlayerPrefs.GetInt("Sound") != 0)
        GetComponent<AudioSource> ().volume = m_Volume;
    }
}
