/*
 * Shows or hides a placeholder arrow and spawns arrow prefabs at arrowinspos, using the prefab's
 * own rotation rather than the bow's.
 */
using UnityEngine;
        
public class archerbow : MonoBehaviour {
    public GameObject arrowdummy;
    public GameObject arrowprefab;
    public Transform arrowinspos;

	void Start () 
	{

	}
	

	void Update () 
	{

    }
    public void showarrow() {
        arrowdummy.SetActive(true);
        
    }
    public void hidearrow() {
        arrowdummy.SetActive(false);
    }
    public void instantiatearrow() {
        Instantiate(arrowprefab, arrowinspos.position,arrowprefab.transform.rotation);
    }
}
