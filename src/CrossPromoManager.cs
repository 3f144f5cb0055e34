/*
 * Keeps exactly one of the _GameDataPause objects active, using an index stored in PlayerPrefs
 * under "CrossEnable" so it persists between sessions. Slide advances the index every 10 seconds,
 * and DownloadGame advances it before opening the given link. Both wrap back to 0 after the last
 * entry.
 */
using UnityEngine;
public class CrossPromoManager : MonoBehaviour {
    public GameObject[] _GameDataPause;
    public int current;
    



    void Awake () {
		// If the stored index is not below the array length, nothing is toggled here, and the
		// objects keep their scene states until Slide or DownloadGame wraps the index to 0.
		if(PlayerPrefs.GetInt("CrossEnable") < _GameDataPause.Length )
		{
			NextGame (PlayerPrefs.GetInt ("CrossEnable"));
		}
		else
		{
			Debug.Log("Nothing");
		}
	}
	void Start () {
		InvokeRepeating ("Slide", 10f, 10f);
	}
	void Update () 
	{


		
	}
	public void DownloadGame(string gamelink)
	{
		if (PlayerPrefs.GetInt ("CrossEnable") < _GameDataPause.Length - 1) {
			PlayerPrefs.SetInt ("CrossEnable", PlayerPrefs.GetInt ("CrossEnable") + 1);
			 
		}
		else if (PlayerPrefs.GetInt ("CrossEnable") >= _GameDataPause.Length - 1) {
			PlayerPrefs.SetInt ("CrossEnable", 0);
		}
		NextGame (PlayerPrefs.GetInt ("CrossEnable"));
		Debug.Log (PlayerPrefs.GetInt ("CrossEnable"));
		PlayerPrefs.Save ();
		Application.OpenURL(gamelink);
	}
	void NextGame(int index)
	{
		for (int i = 0; i < _GameDataPause.Length; i++) {
			// Activation compares against the stored "CrossEnable" value.
			if (i == PlayerPrefs.GetInt ("CrossEnable")) {
				_GameDataPause [i].SetActive (true);
			} else {
				_GameDataPause [i].SetActive (false);
			}
		}
	}
	public void Slide()
	{
		// With three entries the index goes 0, 1, 2, 0. A stored value beyond the end also resets
		// to 0.
		if (PlayerPrefs.GetInt ("CrossEnable") < _GameDataPause.Length - 1) {
			PlayerPrefs.SetInt ("CrossEnable", PlayerPrefs.GetInt ("CrossEnable") + 1);

		}
		else if (PlayerPrefs.GetInt ("CrossEnable") >= _GameDataPause.Length - 1) {
			PlayerPrefs.SetInt ("CrossEnable", 0);
		}
		NextGame (PlayerPrefs.GetInt ("CrossEnable"));
		PlayerPrefs.Save ();
	}
}
