/*
 * Opens URL after a 0.2-second delay; the stored coroutine makes repeated calls during that delay
 * do nothing.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class OpenURL : MonoBehaviour {
	[SerializeField] private string URL;
	private Coroutine openCoroutine;
	
	public void Open_URL() {
		if (openCoroutine == null) {
			openCoroutine = StartCoroutine(OpenUrl());
		}
	}

	IEnumerator OpenUrl() {
		yield return new WaitForSeconds(0.2f);
		Application.OpenURL(URL);
		openCoroutine = null;
	}
}
