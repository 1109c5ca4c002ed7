/*
 * When its collider is clicked, the object's own name picks which share call runs, each posting a
 * fixed message and link; an unmatched name does nothing.
 */
using UnityEngine;

public class OnMousePress : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnMouseDown ()
	{

		if (this.name == "Whatsapp") {
			BribeviaAdsManager.Instance.WhatsappShare ("I am Playing FunNRun Try Here...", "http://share.example/funnrun/wa/");
		}

		if (this.name == "twitter") {
			BribeviaAdsManager.Instance.TwitterShare ("I am Playing FunNRun Try Here...", "http://share.example/funnrun/tw/");
		}
		if (this.name == "messenger") {
			BribeviaAdsManager.Instance.FBMessangerShare ("I am Playing FunNRun Try Here...", "http://share.example/funnrun/fm/");
		}

		
	}
	
	
}
