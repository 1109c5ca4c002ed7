using UnityEngine;

/// <summary>
/// speed is in degrees per second about the local Y axis, independent of frame rate.
/// </summary>
public class Rotate : MonoBehaviour
{
	public float speed;
	
	
    // Use this for initialization
    void Start ()
    {
        
    }
	
    // Update is called once per frame
    void Update ()
    {
        	// Rotate works in local space by default, so a tilted parent tilts the spin axis.
        	transform.Rotate(new Vector3(0, speed * Time.deltaTime, 0));
    }
}
