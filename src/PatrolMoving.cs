/*
 * Moves this object back and forth along local x around the position it had when startPatrol was
 * called, with speed jittered by ±20%. Nothing moves until startPatrol runs.
 */
using UnityEngine;

public class PatrolMoving : MonoBehaviour 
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
		
	}
	
	void Update () 
	{
		if(myTransform == null)
			return;
		
		float realSpeed = Random.Range(0.8f, 1.2f) * speed;
		offset += Time.deltaTime * realSpeed * direction;
		
		myTransform.localPosition = new Vector3(originalPos.x + offset, myTransform.localPosition.y, myTransform.localPosition.z);
		
		if(offset >= maxOffset)
		{
			direction = -1;
			// At each bound it reverses and turns: identity rotation while heading toward
			// minOffset, and 180° about y while heading toward maxOffset.
			myTransform.localRotation = Quaternion.identity;
		}
		else if(offset <= minOffset)
		{
			direction = 1;
			myTransform.localRotation = Quaternion.Euler(0, 180, 0);
		}
	}
	
	public void startPatrol()
	{
		myTransform = transform;
		originalPos = myTransform.localPosition;
	}
}
