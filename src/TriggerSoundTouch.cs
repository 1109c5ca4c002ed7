/*
 * Plays the object's AudioSource when its collider is clicked, and does nothing if none is
 * attached.
 */
using UnityEngine;
     
     
public class TriggerSoundTouch : MonoBehaviour{
     
	 
    void Start ()
    {
	
    }

    void Update ()
    {
	
    }

	  	

    void OnMouseDown ()
    {
 
		if (gameObject.audio != null)
		{
			gameObject.audio.Play();
		}
        
	
    }
	
	
	
	
}
