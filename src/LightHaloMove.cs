/*
 * Moves the material's main texture offset along x between minOffset and maxOffset. Its speed is
 * re-rolled every frame, from speedBase to speedBase + speedRange.
 */
using UnityEngine;

public class LightHaloMove : MonoBehaviour 
{
	float offset;
	int direction = 1;
	
	public float minOffset = 0f;
	public float maxOffset = 0.2f;
	public float speedBase = 0.05f;
	public float speedRange = 0.05f;
	
	float realSpeed;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		realSpeed = speedBase + Random.Range(0, speedRange);
		offset += Time.deltaTime * realSpeed * direction;
		
		renderer.material.mainTextureOffset = new Vector2(offset, 0);
		
		// The offset can pass a bound by up to one frame's step before it reverses.
		if(offset >= maxOffset)
		{
			direction = -1;
		}
		else if(offset <= minOffset)
		{
			direction = 1;
		}
	}
}
