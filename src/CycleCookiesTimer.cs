using UnityEngine;

/// <summary>
/// Needs a Light on this object. Cubemap cookies suit point lights.
/// </summary>
public class CycleCookiesTimer : MonoBehaviour {
	public float interval = 5.0f;
	public Cubemap[] cookies;
	
	float t;
	int i;
	
	// Use this for initialization
	void Start ()
	{
		// cookies must hold at least one entry, or this index throws.
		gameObject.light.cookie = cookies[0];
		t = interval;
	}
	
	// Update is called once per frame
	void Update () 
	{
		t -= Time.deltaTime;
		if (t>0)
			return;
			
		i++;
		
		// Wraps back to the first cookie after the last one.
		if (i>=cookies.Length)
			i = 0;
			
		gameObject.light.cookie = cookies[i];
		t = interval;	}
}
