/*
 * Hides the attached TrailRenderer at Start and turns it back on half a second later, so no trail
 * draws in the meantime.
 */
using UnityEngine;
using System.Collections;

public class DelayShowTrail : MonoBehaviour 
{
	TrailRenderer tTrail;
	
	// Use this for initialization
	void Start () 
	{
		tTrail = GetComponent<TrailRenderer>();
		tTrail.enabled = false;
		
		StartCoroutine( delayShow(0.5f) );
	}
	
	IEnumerator delayShow(float pDelay)
	{
		yield return new WaitForSeconds(pDelay);
		
		tTrail.enabled = true;
	}
}
