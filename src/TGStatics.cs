/*
 * Extension methods that set a ParticleSystem's start size, start speed and maximum particle
 * count.
 */
using UnityEngine;

public static class TGStatics
{
    public static void SetEmissionSize(this ParticleSystem particle, float size)
    {
        // The main module is a struct whose setters act on the particle system, but the start-size
        // curve is a value copy. It must therefore be edited and assigned back, and only its
        // constant value changes.
        var main = particle.main;
        var startSize = main.startSize;
        startSize.constant = size;
        main.startSize = startSize;
    }

	public static void SetEmissionSpeed(this ParticleSystem particle, float speed)
    {
        var main = particle.main;
        var startSpeed = main.startSpeed;
        startSpeed.constant = speed;
        main.startSpeed = startSpeed;
    }

	public static void SetMaxParticles(this ParticleSystem particle, int maxParticles)
    {
        var main = particle.main;
        main.maxParticles = maxParticles;
    }
}
