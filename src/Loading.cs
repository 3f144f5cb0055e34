/*
 * Waits one second and calls AdsManager.LoadAds again, then after three more seconds loads the
 * "Menu" scene asynchronously.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour {
    
	// Use this for initialization
	void Start () {
        StartCoroutine("Load");
	}

    IEnumerator Load() {
        yield return new WaitForSeconds(1);
        // Needs AdsManager.Instance to have been assigned by its Start within the first second.
        AdsManager.Instance.LoadAds();
        yield return new WaitForSeconds(3);
        SceneManager.LoadSceneAsync("Menu");
    }
}
