using UnityEngine;

public class settings : MonoBehaviour
{
	private GUITexture audioBtn;
	RaycastHit hit;
	Ray ray;
	
	void Start ()
	{
		audioBtn=GameObject.Find("mute").guiTexture;
		// Square button whose side is one sixth of the screen width.
		audioBtn.pixelInset = new Rect(0,0,Screen.width/6f,Screen.width/6f);
	}
	
	void Update ()
	{
		if(Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			// Only a hit collider counts: Home loads Menu, and Mg shows more games.
			if (Physics.Raycast(ray, out hit)) {
				if(hit.transform.name=="Home")
				{
					Application.LoadLevel("Menu");
				}
				
				if(hit.transform.name=="Mg")
				{
					BribeviaAdsManager.Instance.ShowMoreGames();
				}
			}
		}
		
	}
}
