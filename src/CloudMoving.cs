/*
 * Slides this object back and forth along local x around its starting position, reversing at
 * minOffset and maxOffset, with speed jittered by ±20% each frame and a random starting direction.
 */
using UnityEngine;

public class CloudMoving : MonoBehaviour 
{
	Transform myTransform;
	float offset;
	int direction = 1;

	Vector3 originalPos;
	public float minOffset = -10;
	public float maxOffset = 10;

	public float speed = 10f;

	// Use this for initialization
	void Start () 
	{
		myTransform = this.transform;
		originalPos = myTransform.localPosition;

		// Random.Range with int arguments yields 0–99, so even and odd results are equally likely.
		if(Random.Range(0,100) % 2 == 0)
		{
			direction = 1;		
		}
		else 
		{
			direction = -1;
		}
	}
	
	void Update () 
	{
		float realSpeed = Random.Range(0.8f, 1.2f) * speed;
		offset += Time.deltaTime * realSpeed * direction;
		
		myTransform.localPosition = new Vector3(originalPos.x + offset, myTransform.localPosition.y, myTransform.localPosition.z);
		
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
