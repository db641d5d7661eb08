/*
 * Gives animation events five targets, Play1 to Play5. Each one starts every particle system in
 * its own array. The five methods differ only in which array they read.
 */
using UnityEngine;

[AddComponentMenu("GALNEVEX/UTIL/Animation Event Particle")]
public class AnimationEventParticle : MonoBehaviour
{
	public ParticleSystem[] particle1;
	public ParticleSystem[] particle2;
	public ParticleSystem[] particle3;
	public ParticleSystem[] particle4;
	public ParticleSystem[] particle5;

	public void Play1()
	{
		// An unassigned array is skipped, so a target can be left empty in the inspector without
		// harm.
		if(particle1 == null) return;
		foreach(ParticleSystem ps in particle1)
		{
			ps.Play();
		}
	}

	public void Play2()
	{
		if(particle2 == null) return;
		foreach(ParticleSystem ps in particle2)
		{
			ps.Play();
		}
	}

	public void Play3()
	{
		if(particle3 == null) return;
		foreach(ParticleSystem ps in particle3)
		{
			ps.Play();
		}
	}

	public void Play4()
	{
		if(particle4 == null) return;
		foreach(ParticleSystem ps in particle4)
		{
			ps.Play();
		}
	}

	public void Play5()
	{
		if(particle5 == null) return;
		foreach(ParticleSystem ps in particle5)
		{
			ps.Play();
		}
	}
}
