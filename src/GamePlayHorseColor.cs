using UnityEngine;

/// <summary>
/// Applies the saved archer choice to the horse's first material when the scene starts.
/// </summary>
public class GamePlayHorseColor : MonoBehaviour {

	public Material[] horsecolor;
	public SkinnedMeshRenderer horse;
	// Use this for initialization
	void Start () {

		// The saved "ARCHER" index defaults to 0 and must be less than the horsecolor array
		// length.
		horse.materials [0].mainTexture=horsecolor[PlayerPrefs.GetInt("ARCHER")].mainTexture;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
