// Stand-in for UnityEngine.ParticleSystem (Unity is not here): no simulation; the main module's start
// size/speed and particle cap, emission counted against the cap, playing state.
using System;

namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		float m_StartSize = 1f, m_StartSpeed = 5f;
		int m_MaxParticles = 1000;
		[NonSerialized] int m_Count;
		[NonSerialized] bool m_Playing;

		public MainModule main { get { return new MainModule(this); } }
		public int particleCount { get { return m_Count; } }
		public bool isPlaying { get { return m_Playing; } }

		public void Emit(int count) { m_Count = Math.Min(m_Count + Math.Max(0, count), m_MaxParticles); }
		public void Play() { m_Playing = true; }
		public void Stop() { m_Playing = false; }

		// Writes straight through to its system, as Unity's module does.
		public struct MainModule
		{
			readonly ParticleSystem s;

			internal MainModule(ParticleSystem system) { s = system; }

			public MinMaxCurve startSize { get { return s.m_StartSize; } set { s.m_StartSize = value.constant; } }
			public MinMaxCurve startSpeed { get { return s.m_StartSpeed; } set { s.m_StartSpeed = value.constant; } }
			public int maxParticles
			{
				get { return s.m_MaxParticles; }
				set { s.m_MaxParticles = Math.Max(0, value); s.m_Count = Math.Min(s.m_Count, s.m_MaxParticles); }
			}
		}

		public struct MinMaxCurve
		{
			public float constant { get; set; }

			public MinMaxCurve(float constant) { this.constant = constant; }

			public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
		}
	}
}
