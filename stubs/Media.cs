// Stand-in for the Unity 4 engine's animation, sound, camera and rendering parts (namespace
// UnityEngine). Clips only keep time; nothing is heard or drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum PlayMode { StopSameLayer, StopAll }

	public class AnimationState
	{
		public string name { get; internal set; }
		public float speed = 1f;
		public float normalizedTime;
		public float length = 1f;
		internal bool playing;
	}

	/// <summary>Clips are made on first use, one second long; one plays at a time.</summary>
	public class Animation : Behaviour, IEnumerable
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get { return states.TryGetValue(name, out AnimationState s) ? s : states[name] = new AnimationState { name = name }; }
		}

		public bool isPlaying { get { return states.Values.Any(s => s.playing); } }
		public bool IsPlaying(string name) { return states.TryGetValue(name, out AnimationState s) && s.playing; }
		public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }

		public bool Play(string name, PlayMode mode)
		{
			AnimationState clip = this[name];
			foreach (AnimationState s in states.Values.Where(s => s != clip))
				s.playing = false;
			if (!clip.playing)
				clip.normalizedTime = 0;
			// This returns true for any name, because the indexer creates a missing clip; Unity
			// returns false when the clip cannot be played.
			return clip.playing = true;
		}

		/// <summary>
		/// Both overloads switch to the clip at once and ignore fadeLength; Unity instead fades the
		/// new clip in while the others fade out.
		/// </summary>
		public void CrossFade(string name) { Play(name); }
		public void CrossFade(string name, float fadeLength) { Play(name); }

		public void Stop()
		{
			foreach (AnimationState s in states.Values)
				s.playing = false;
		}

		internal void Advance(float deltaTime)
		{
			foreach (AnimationState s in states.Values.Where(s => s.playing))
				if ((s.normalizedTime += deltaTime * s.speed / s.length) >= 1f)
				{
					s.playing = false;
					s.normalizedTime = 0;
				}
		}

		internal override Component Copy()
		{
			var copy = (Animation)base.Copy();
			copy.states = states.ToDictionary(p => p.Key, p => new AnimationState { name = p.Key, speed = p.Value.speed, length = p.Value.length });
			return copy;
		}

		public IEnumerator GetEnumerator() { return states.Values.ToList().GetEnumerator(); }
	}

	public class AudioClip : Object
	{
	}

	/// <summary>No sound is played.</summary>
	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) { }
	}

	/// <summary>A perspective camera.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		/// <summary>Screen x and y in pixels, z in units before the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float h = MathF.Tan(fieldOfView * MathF.PI / 360f) * position.z, w = h * Screen.width / Screen.height;
			var local = new Vector3((2f * position.x / Screen.width - 1f) * w, (2f * position.y / Screen.height - 1f) * h, position.z);
			return transform.position + transform.rotation * local;
		}
	}

	public class Material : Object
	{
		public int renderQueue = 2000;
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
	}
}
