/*
 * Sets one emission rate over time on every listed particle system; writing to the EmissionModule
 * struct updates its system.
 */
using UnityEngine;

public class ZCrowdFlash : MonoBehaviour
{
	#region Members
	[SerializeField] private ParticleSystem[] m_ParticleSystems;
	
	#endregion

	public void InitiateFlash(int _RateOverTime)
	{
		foreach (var item in m_ParticleSystems)
		{
			ParticleSystem.EmissionModule emissionModule = item.emission;
			emissionModule.rateOverTime = _RateOverTime;
		}
	}
}
