// Stand-in for the Unity engine's UI (UnityEngine.UI): Text, Image, Button and Slider, with only the members that Roseistry and the host call. Nothing is drawn.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Color color = Color.white;
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
		public readonly UnityEvent onClick = new UnityEvent ();
	}

	public class Slider : Behaviour
	{
		public readonly UnityEvent<float> onValueChanged = new UnityEvent<float> ();
		float sliderValue;

		public float value {
			get { return sliderValue; }
			set {
				value = Math.Clamp (value, 0f, 1f);
				if (sliderValue != value) {
					sliderValue = value;
					onValueChanged.Invoke (value);
				}
			}
		}
	}
}
