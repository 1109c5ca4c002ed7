using UnityEngine;

/// <summary>
/// Turns toward the target each frame without moving; position is left to other code.
/// </summary>
public class PlayerCamera : MonoBehaviour 
{
	public Transform target;
	// The distance in the x-z plane to the target
	public float distance = 15.0f;
	// the height we want the camera to be above the target
	public float height = 5.0f;
	public float heightDamping = 3.0f;
	public float rotationDamping = 3.0f;
	public float smooth1 = 6.0f;
	// Use this for initialization
	void Start () 
	{	
	}
	
	// Update is called once per frame
	void Update () {
		if(target)
		{ 
			SmoothLookAt();
		}
	}
	void SmoothLookAt()
	{
		
		Vector3 relativePos= (target.position -transform.position);
		Quaternion rotation = Quaternion.LookRotation(relativePos, Vector3.up); 
		// Blend factor smooth1*deltaTime, e.g. 6*0.016 = 0.096 of the remaining turn per frame at
		// 60 fps.
		transform.rotation = Quaternion.Lerp(transform.rotation, rotation, smooth1*Time.deltaTime); 
	}
}
