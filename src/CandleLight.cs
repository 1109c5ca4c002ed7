using UnityEngine;

/// <summary>
/// Needs a Light component on the same object.
/// </summary>
public class CandleLight : MonoBehaviour {

	float delay;
	
	// Use this for initialization
	void Start () 
	{
		      
	}
	
	// Update is called once per frame
	void Update () 
	{		
		// delay starts at zero, so the first frame updates the colour at once.
		delay -= Time.deltaTime;
		if (delay>0)
			return;
		
		// Green runs from 0.7 to 1.0 with a period of about 0.63 s. Sampling every 0.05 s gives
		// the stepped flicker.
		light.color = new Color(1, 0.7f + Mathf.Sin(Time.time*10) * 0.15f + 0.15f, 0.35f);
		delay = 0.05f;	}
}
