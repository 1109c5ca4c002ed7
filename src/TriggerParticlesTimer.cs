using UnityEngine;

/// <summary>
/// The first burst comes after delay, then one every interval. An interval of zero or less fires
/// every frame.
/// </summary>
public class TriggerParticlesTimer : MonoBehaviour {

	public float delay;
		
	public float interval;

	float t;
	
	// Use this for initialization
	void Start()
	{
		t = delay;
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		t -= Time.deltaTime;
		
		if (t>0)
			return;
		
		// Stop before Play restarts the burst even if it is still playing.
		gameObject.particleSystem.Stop();
		gameObject.particleSystem.Play();
		
		// Sound is optional. A ParticleSystem is required.
		if (gameObject.audio != null)
		{
			gameObject.audio.Play();
		}
				
		t = interval;	
	}
}
