using UnityEngine;

/// <summary>
/// Turns the camera towards the children of mytargets. The child list is taken once in Start, so
/// children added later are never visited.
/// </summary>
public class smootharrow : MonoBehaviour
{
	public Transform mytargets;
	private Transform focus;								//Child currently being looked at
	private Transform[] children;						//Allows us to hold onto the children that are attached to the parent
	private int targetindex;							//Index of the child currently being focused

	public float damping = 6.0f;							//Camera damping or spring rate	
	public bool smooth = true;							//Are we going to smooth the follow?

	void Start ()
	{

		targetindex = 0;

		//If we haven't declared a transform...
		if(!mytargets)
		{
			// Throws if no object has the "targets" tag and none was assigned.
			mytargets = GameObject.FindGameObjectWithTag("targets").transform;
		}

		children = new Transform[mytargets.childCount]; //one entry per child of the targets transform

		for(int i = 0; i < mytargets.childCount; i++)
		{

			children[i] = mytargets.GetChild(i).gameObject.transform;
		}

	}


	/// <summary>
	/// targetindex is never advanced while its child exists, so the camera stays on one target. With
	/// no child nothing happens.
	/// </summary>
	void LateUpdate () {
		//If the camera is still moving around to each children
		if(targetindex < children.Length)
		{

			//If the position doesnt exist
			if(!children[targetindex])
			{
				// A destroyed child moves the index on one step only per frame.
				targetindex++;
				return;
			}


			focus = children[targetindex]; //referenced the target


			//If the focus target exists...
			if(focus)
			{

				//If the camera smooth boolean is set in the editor, then...
				if (smooth)
				{
					Quaternion LookRot = Quaternion.LookRotation(focus.position-transform.position);
					// Slerp with deltaTime times damping eases towards the target; at 60 fps and
					// damping 6 each frame covers about 10% of the remaining turn.
					transform.rotation = Quaternion.Slerp (transform.rotation, LookRot, Time.deltaTime * damping);
				}
				else
				{
					transform.LookAt(children[targetindex]);
				}
			}

		}
	}
}
