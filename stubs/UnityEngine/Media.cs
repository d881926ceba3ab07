// Stand-in for the Unity engine: sound, sprites, text and animation state, written from what the game's scripts call. Nothing is heard or drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// A blank clip with a name and a length in seconds.
	public class AudioClip : Object
	{
		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}

		public float length { get; }
	}

	// A blank sprite with a name.
	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }

		public string text { get; }
	}

	public class AudioSource : Behaviour
	{
		float silentFrom;
		public AudioClip clip;

		// While a clip it started is still sounding.
		public bool isPlaying { get { return Time.time < silentFrom; } }

		public void Play() { Sound(clip); }
		public void PlayOneShot(AudioClip clip) { Sound(clip); }

		void Sound(AudioClip played)
		{
			if (played != null)
				silentFrom = Math.Max(silentFrom, Time.time + played.length);
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class TextMesh : Component
	{
		public string text;
	}

	// Keeps the parameters it is given; a trigger stays set, as no state machine takes it.
	public class Animator : Behaviour
	{
		Dictionary<string, int> parameters = new Dictionary<string, int>();

		public void SetTrigger(string name) { parameters[name] = 1; }
		public void SetBool(string name, bool value) { parameters[name] = value ? 1 : 0; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public bool GetBool(string name) { return GetInteger(name) != 0; }
		public int GetInteger(string name) { return parameters.GetValueOrDefault(name); }

		internal override Component Clone()
		{
			Animator copy = (Animator)base.Clone();
			copy.parameters = new Dictionary<string, int>(parameters);
			return copy;
		}
	}
}
