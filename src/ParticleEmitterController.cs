/*
 * After timeDelay seconds, sets both the minimum and maximum emission of the attached
 * ParticleEmitter to emitterCount, so the emission amount is fixed instead of random within a
 * range.
 */
using UnityEngine;
using System.Collections;

public class ParticleEmitterController : MonoBehaviour 
{
	public float timeDelay;
	public int emitterCount;
	
	ParticleEmitter emitter;
		
	// Use this for initialization
	void Start () 
	{
		emitter = GetComponent<ParticleEmitter>();
		
		StartCoroutine(delaySet(timeDelay));
	}
	
	IEnumerator delaySet(float pDelay)
	{
		yield return new WaitForSeconds(pDelay);
		
		emitter.maxEmission = emitterCount;
		emitter.minEmission = emitterCount;
	}
}
