/*
 * Checks the attached particle system every half second after the object is enabled. Once neither
 * it nor its children have live particles, it deactivates the object (OnlyDeactivate) or destroys
 * it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
	public bool OnlyDeactivate;

	void OnEnable()
	{
		StartCoroutine("CheckIfAlive");
	}

	IEnumerator CheckIfAlive ()
	{
		while(true)
		{
			yield return new WaitForSeconds(0.5f);
			if(!GetComponent<ParticleSystem>().IsAlive(true))
			{
				if(OnlyDeactivate)
					gameObject.SetActive(false);
				else
					GameObject.Destroy(gameObject);
				break;
			}
		}
	}
}
