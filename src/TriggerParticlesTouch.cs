using UnityEngine;

public class TriggerParticlesTouch : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	/// <summary>
	/// OnMouseDown only fires if this object has a collider.
	/// </summary>
	void OnMouseDown ()
	{
	   
	  	// Stop then Play restarts a burst that is already running.
	  	gameObject.particleSystem.Stop();
		gameObject.particleSystem.Play();
		
		if (gameObject.audio != null)
		{
			gameObject.audio.Play();
		}
		
	}
}
