/*
 * Sets a uniform random scale between minScale and maxScale, fps times per second.
 */
using UnityEngine;

public class RandomScale : MonoBehaviour 
{
	Transform myTransform;
	
	public float fps = 10f;
	float timeStep;
	float timer;
	
	public float minScale = 0.9f;
	public float maxScale = 1.2f;
	
	// Use this for initialization
	void Start () 
	{
		myTransform = transform;
		
		timeStep = 1f/fps;
		// Starting the timer at a full step delays the first rescale by one step.
		timer = timeStep;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(myTransform != null)
		{
			timer -= Time.deltaTime;
			
			if(timer <= 0f)
			{
				myTransform.localScale = Vector3.one * Random.Range(minScale, maxScale);
				
				// If fps is changed to zero or below after Start, the timer is not refilled, so
				// the scale is re-rolled every frame.
				if(fps > 0f)
				{
					timeStep = 1f/fps;
					timer = timeStep;
				}
			}
		}
	}
}
