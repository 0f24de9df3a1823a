/*
 * Repeatedly spawns effectPrefab as a child at this object's origin, keeps each copy for
 * existingTime, then waits waitingTime before the next spawn.
 */
using UnityEngine;
using System.Collections;

public class CycleEffect : MonoBehaviour 
{
	public GameObject effectPrefab;

	public int randomMin;
	public int randomMax = 6;
	public float existingTime;
	public float waitingTime;
		
	// Use this for initialization
	void Start () 
	{
		// The first delay is a whole number of seconds from randomMin to randomMax inclusive, e.g.
		// 0 and 6 give 0 to 6.
		StartCoroutine(delaySpawn(Random.Range(0, int.MaxValue) % (randomMax + 1 - randomMin) + randomMin));
	}
	
	
	IEnumerator delaySpawn(float pDelayTime)
	{
		yield return new WaitForSeconds(pDelayTime);

		GameObject tGO = GameObject.Instantiate(effectPrefab) as GameObject;
		tGO.transform.parent =  transform;
		tGO.transform.localPosition =  Vector3.zero;
		tGO.transform.localRotation = Quaternion.identity;
		
		Destroy(tGO, existingTime);
		
		// Each spawn starts the next coroutine itself, so the cycle repeats every existingTime +
		// waitingTime.
		StartCoroutine(delaySpawn(existingTime + waitingTime));
	}
}
