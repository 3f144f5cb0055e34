// Stand-in for the Unity engine's Transform, which cannot run here: position and rotation in the
// world, kept relative to the parent so that children move with it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		public Vector3 localPosition { get; set; }
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Quaternion localRotation { get; set; } = Quaternion.identity;

		public Vector3 position {
			// World position here combines only the parent's position and rotation, unlike Unity,
			// which also applies the parent's scale; this stub keeps no scale.
			get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
			set => localPosition = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * (value - parentTransform.position);
		}

		public Quaternion rotation {
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value;
		}

		public Vector3 eulerAngles {
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler (value);
		}

		// A new parent keeps the child where it stands in the world.
		public Transform parent {
			get => parentTransform;
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public int childCount => children.Count;

		public Transform GetChild (int index) => children [index];

		public Vector3 up => rotation * Vector3.up;

		public Vector3 TransformDirection (Vector3 direction) => rotation * direction;

		public void Translate (Vector3 translation) => position += rotation * translation;

		public void Translate (float x, float y, float z) => Translate (new Vector3 (x, y, z));

		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
			Quaternion turn = Quaternion.AngleAxis (angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}

		public void LookAt (Transform target) => LookAt (target.position);

		public void LookAt (Vector3 worldPosition)
		{
			Vector3 forward = worldPosition - position;
			if (forward.magnitude > 0)
				rotation = Quaternion.LookRotation (forward);
		}
	}
}
