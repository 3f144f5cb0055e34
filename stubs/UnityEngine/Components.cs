// Stand-in for the Unity engine's built-in components and assets, which cannot run here. Nothing is
// drawn, played or simulated: each keeps the state that the scripts set and read, so that the host
// can show it. There are no animation clips, so no animator state ever has a name.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public float speed { get; set; } = 1;

		public void SetBool (string name, bool value) => bools [name] = value;

		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) => new AnimatorStateInfo ();
	}

	public struct AnimatorStateInfo
	{
		public bool IsName (string name) => false;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public AudioClip lastOneShot { get; private set; }

		public void Play () => isPlaying = true;

		public void Stop () => isPlaying = false;

		public void PlayOneShot (AudioClip clip, float volumeScale = 1) => lastOneShot = clip;
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1;
	}

	public class Texture : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture { get; set; }
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material[] materials { get; set; } = new[] { new Material () };
		public Material material => materials [0];
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public static class RenderSettings
	{
		public static Material skybox { get; set; }
	}

	public static class DynamicGI
	{
		public static void UpdateEnvironment ()
		{
		}
	}

	public class Collider : Component
	{
	}

	// Moves as told, on flat ground at y 0 that stops a fall.
	public class CharacterController : Collider
	{
		public bool isGrounded { get; private set; }

		public void Move (Vector3 motion)
		{
			Vector3 position = transform.position + motion;
			isGrounded = position.y <= 0;
			if (isGrounded)
				position.y = 0;
			transform.position = position;
		}
	}

	public class Collision
	{
		public GameObject gameObject { get; }

		public Collision (GameObject other) => gameObject = other;
	}

	public class Rigidbody : Component
	{
		public void MovePosition (Vector3 position) => transform.position = position;
	}

	// Alive for duration seconds from when its object was enabled.
	public class ParticleSystem : Component
	{
		public float duration;
		double enabledAt;

		void OnEnable () => enabledAt = Time.now;

		public bool IsAlive (bool withChildren) => Time.now - enabledAt < duration;
	}

	public class Camera : Behaviour
	{
		public static Camera main => Engine.objects.Where (o => o.tag == "MainCamera" && o.activeInHierarchy)
			.Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null && c.enabled);
	}

	public enum TextAnchor
	{
		UpperLeft
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState ();
	}

	// Nothing is drawn: the labels of the last frame are kept for the host.
	public static class GUI
	{
		public static readonly List<string> labels = new List<string> ();

		public static void Label (Rect position, string text) => labels.Add (text);

		public static void Label (Rect position, string text, GUIStyle style) => labels.Add (text);
	}
}
