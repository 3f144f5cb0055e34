// Stand-in for Unity's UI package (UnityEngine.UI), which cannot run here: nothing is drawn, each
// element keeps what the scripts set, as Unity keeps it (fills and slider values within 0..1).
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text { get; set; } = "";
	}

	public class Image : Component
	{
		float fill = 1;

		public Sprite sprite { get; set; }

		public float fillAmount {
			get => fill;
			set => fill = Mathf.Clamp (value, 0, 1);
		}
	}

	public class Slider : Component
	{
		float current;

		public float value {
			get => current;
			set => current = Mathf.Clamp (value, 0, 1);
		}
	}

	public class Button : Component
	{
		public bool interactable { get; set; } = true;
	}
}
