/*
 * Plays the serialized clip once through this object's AudioSource, adding one if absent, each
 * time the Button on the same object is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddSound : MonoBehaviour {
	[SerializeField] private AudioClip Sound;
	private AudioSource audiosource;
	private Button button;

	void Start() {
		audiosource = gameObject.GetComponent<AudioSource>();
		if (audiosource == null) {
			audiosource = gameObject.AddComponent<AudioSource>();
		}
		audiosource.clip = Sound;
		button = gameObject.GetComponent<Button>();
		// A Button must be on this object, since its click event is used.
		button.onClick.AddListener(() => { PlaySound();  });

	}

	void PlaySound() {
		audiosource.PlayOneShot(Sound);
	}
}
