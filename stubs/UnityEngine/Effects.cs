// Stand-in for the Unity engine's particles, audio, colliders, AnimationCurve and QualityLevel (not the real engine): nothing is simulated or heard, the state is kept.

namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		MinMaxCurve speed = 5f;
		MinMaxCurve size = 1f;
		bool playing;

		public bool isPlaying => playing;

		public MainModule main => new MainModule(this);

		public void Play()
		{
			playing = true;
		}

		public void Stop()
		{
			playing = false;
		}

		public struct MainModule
		{
			ParticleSystem system;

			internal MainModule(ParticleSystem system)
			{
				this.system = system;
			}

			public MinMaxCurve startSpeed
			{
				get
				{
					return system.speed;
				}
				set
				{
					system.speed = value;
				}
			}

			public MinMaxCurve startSize
			{
				get
				{
					return system.size;
				}
				set
				{
					system.size = value;
				}
			}
		}

		public struct MinMaxCurve
		{
			public float constant;

			public MinMaxCurve(float constant)
			{
				this.constant = constant;
			}

			public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
		}
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1f;
		public float volume = 1f;
		bool playing;

		public bool isPlaying => playing;

		public void Play()
		{
			playing = true;
		}

		public void Stop()
		{
			playing = false;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public struct Keyframe
	{
		public float time;
		public float value;

		public Keyframe(float time, float value)
		{
			this.time = time;
			this.value = value;
		}
	}

	public class AnimationCurve
	{
		public Keyframe[] keys;

		public AnimationCurve(params Keyframe[] keys)
		{
			this.keys = keys;
		}

		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			return new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
		}

		/// <summary>
		/// Interpolates in a straight line between neighbouring keys, whereas Unity evaluates a
		/// Hermite curve from each key's tangents. Keys built with zero tangents therefore ease in
		/// and out in Unity but not here; outside the keys, both clamp to the end values.
		/// </summary>
		public float Evaluate(float time)
		{
			if (keys.Length == 0)
			{
				return 0f;
			}
			if (time <= keys[0].time)
			{
				return keys[0].value;
			}
			for (int i = 1; i < keys.Length; i++)
			{
				if (time <= keys[i].time)
				{
					Keyframe a = keys[i - 1];
					Keyframe b = keys[i];
					return a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time);
				}
			}
			return keys[keys.Length - 1].value;
		}
	}

	public enum QualityLevel
	{
		Fastest,
		Fast,
		Simple,
		Good,
		Beautiful,
		Fantastic
	}
}
