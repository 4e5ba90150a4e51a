// A plain stand-in of the Unity 4 engine (namespace UnityEngine) for running the game's scripts here:
// Animation, AudioSource, ParticleSystem, Light, Renderer and Material keep their state and draw or sound
// nothing. Every animation clip lasts one second.
namespace UnityEngine
{
	public class Animation : Behaviour
	{
		/// <summary>Frames that one clip lasts: one second.</summary>
		private const long Length = 50;
		private string clip;
		private long startFrame;
		private bool playing;

		/// <summary>Plays the clip from its start and stops the others; a clip already playing goes on.</summary>
		public bool Play(string animation)
		{
			if (!IsPlaying(animation))
			{
				clip = animation;
				startFrame = Engine.frame;
				playing = true;
			}
			return true;
		}

		public bool IsPlaying(string name)
		{
			return isPlaying && clip == name;
		}

		public bool isPlaying
		{
			get { return playing && Engine.frame - startFrame < Length; }
		}

		/// <summary>The clip playing now, or null.</summary>
		public string Clip
		{
			get { return isPlaying ? clip : null; }
		}

		public void Stop()
		{
			playing = false;
		}
	}

	public class AudioSource : Behaviour
	{
		private bool playing;

		public bool isPlaying
		{
			get { return playing; }
		}

		public void Play()
		{
			playing = true;
		}

		public void Stop()
		{
			playing = false;
		}
	}

	public class ParticleSystem : Component
	{
		private bool playing;

		public bool isPlaying
		{
			get { return playing; }
		}

		public void Play()
		{
			playing = true;
		}

		public void Stop()
		{
			playing = false;
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
		public Color color = new Color(1f, 1f, 1f);
	}

	public class Material : Object
	{
		public Color color = new Color(1f, 1f, 1f);
	}

	/// <summary>Each renderer has its own material, and a copy of the renderer gets a copy of it.</summary>
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();

		internal override Component Copy()
		{
			Renderer copy = (Renderer)base.Copy();
			copy.material = new Material { color = material.color };
			return copy;
		}
	}
}
