// Stand-in for UnityEngine's AudioSource, AudioClip and AudioListener (Unity is not here): no sound;
// the source's settings and whether it plays.
using System;

namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioListener : Behaviour
	{
		public static bool pause;
		public static float volume = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool loop;
		[NonSerialized] bool m_Playing;

		// A source stops playing when it is disabled or its object deactivated.
		public bool isPlaying { get { return m_Playing && enabled && gameObject.activeInHierarchy; } }

		public void Play()
		{
			if (!enabled || !gameObject.activeInHierarchy)
			{
				Debug.LogWarning("Can not play a disabled audio source");
				m_Playing = false;
				return;
			}
			m_Playing = true;
		}

		public void Stop() { m_Playing = false; }
	}
}
