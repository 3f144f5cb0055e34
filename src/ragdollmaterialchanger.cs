/*
 * Applies the horse texture indexed by the saved horseselected value.
 */
using UnityEngine;

public class ragdollmaterialchanger : MonoBehaviour
{
	public SkinnedMeshRenderer horse;
	public Texture [] horseimages;

	void Start ()
	{
		horse.material.mainTexture = horseimages[PlayerPrefs.GetInt("horseselected")];
	}
}
