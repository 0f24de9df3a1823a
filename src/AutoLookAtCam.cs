/*
 * Each frame sets this object's y rotation from the horizontal direction to the main camera and
 * keeps its x and z angles; if no main camera exists at Start, it does nothing.
 */
using UnityEngine;

public class AutoLookAtCam : MonoBehaviour 
{
	Transform myTransform;
	Transform camTransform;

	Vector3 lookPos;
	float yAngle;

	void Start () {
	
		myTransform = this.transform;
		if(Camera.main != null)
			camTransform = Camera.main.transform;
		lookPos = new Vector3();
	}
	
	void Update () {
	
		if(myTransform != null && camTransform != null)
		{
			lookPos = camTransform.position - myTransform.position;			
			// Zeroing the height difference means only the horizontal offset feeds the angle.
			lookPos.y = 0;
			yAngle = UsefulMath.angleAroundAxis( Vector3.forward , lookPos , Vector3.up);
			myTransform.rotation = Quaternion.Euler(myTransform.eulerAngles.x, yAngle, myTransform.eulerAngles.z);
		}
		
	}
}
