using UnityEngine;

public class TestCircleLoop : MonoBehaviour 
{
	 private	float rotSpeed = 0.03f;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		// Turns 0.03 degrees per frame, so the speed depends on frame rate.
		transform.Rotate(new Vector3(0,0,rotSpeed));
	
	}
}
