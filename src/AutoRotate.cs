using UnityEngine;

public class AutoRotate : MonoBehaviour 
{
	Transform myTransform;
	public float xSpeed;
	public float ySpeed;
	public float zSpeed;
	
	// Use this for initialization
	void Start () 
	{
		myTransform = transform;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Speeds are degrees per second; deltaTime keeps the spin independent of frame rate.
		myTransform.Rotate(xSpeed * Time.deltaTime, ySpeed * Time.deltaTime, zSpeed * Time.deltaTime);
	}
}
