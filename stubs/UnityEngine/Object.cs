// Stand-in for the Unity engine (UnityEngine), which cannot run here: the object model of game
// objects, components and scripts, with the members that src/ calls. Engine.cs runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
		internal bool destroyed;

		internal object Copy () => MemberwiseClone ();

		// A destroyed object, like a missing one, tests false.
		public static implicit operator bool (Object o) => o != null && !o.destroyed;

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = Engine.Clone (original, null);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Engine.Refresh (clone);
			return clone;
		}

		public static GameObject Instantiate (GameObject original) =>
			Instantiate (original, original.transform.position, original.transform.rotation);

		/// <summary>
		/// Takes only a GameObject here, while Unity's Destroy takes any Object, such as a
		/// component.
		/// </summary>
		public static void Destroy (GameObject obj, float t = 0) => Engine.Destroy (obj, t);
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true, asset;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public Transform transform => (Transform)components [0];
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public T AddComponent<T> () where T : Component => (T)AddComponent (typeof(T));

		public Component AddComponent (Type type)
		{
			var component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			Engine.Register (component);
			Engine.Refresh (component);
			return component;
		}

		public T GetComponent<T> () where T : class => components.OfType<T> ().FirstOrDefault ();

		public T[] GetComponents<T> () where T : class => components.OfType<T> ().ToArray ();

		public void SetActive (bool value)
		{
			active = value;
			Engine.Refresh (this);
		}

		// Calls the method on every component of this object that has it, as Unity's messages do.
		public void SendMessage (string methodName, object value) =>
			Array.ForEach (GetComponents<Component> (), c => Engine.Send (c, methodName, value));

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws; as in
		/// Unity, only active objects are found.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) =>
			Engine.objects.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool awoken, started, live;

		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		internal virtual bool on => true;

		public T GetComponent<T> () where T : class => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled {
			get => isEnabled;
			set {
				isEnabled = value;
				Engine.Refresh (this);
			}
		}

		internal override bool on => isEnabled;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke (string methodName, float time) => InvokeRepeating (methodName, time, 0);

		public void InvokeRepeating (string methodName, float time, float repeatRate) =>
			Engine.invokes.Add (new Engine.Invocation { target = this, method = methodName, due = Time.now + time, repeat = repeatRate });

		public void StartCoroutine (string methodName) =>
			Engine.Step (new Engine.Routine { owner = this, steps = (System.Collections.IEnumerator)Engine.Send (this, methodName) });

		public static void print (object message) => Debug.Log (message);
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T> () where T : ScriptableObject, new() => new T ();
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public class CreateAssetMenu : Attribute
	{
		public string fileName, menuName;
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName)
		{
		}
	}

	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored here, so adding the script adds nothing else, while Unity adds the
		/// required component.
		/// </summary>
		public RequireComponent (Type type)
		{
		}
	}
}
