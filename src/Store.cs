/*
 * Runs a shop screen built from two GUI textures, a buy button and a home button, which slide into
 * place with iTween when the scene starts. On each mouse press, MovementControl tests the press
 * point against each button's screen rectangle, and a press on the home button loads the Menu
 * scene. checkWithProductId hides the buy button when it is given the one product id it checks
 * for.
 */
using UnityEngine; 

public class Store : MonoBehaviour 
{
	
	private GUITexture Buy1, Home;
	private int CoinstoBuy;
	public GUITexture homeBtn;
	
	private string[] skus = {"com.timuzsolutions.funnrun.noads"};
	RaycastHit hit = new RaycastHit();
	Ray ray = new Ray();
	
	void Start ()
	{
		checkLocks();
		
		string _googleIabKey ="YOUR_GOOGLE_IAB_PUBLIC_KEY";
		
		Buy1=GUIUtils.FindAndFit("Buy1");
		Home=GUIUtils.FindAndFit("Homebt");
		
		// The buy button starts after 0.2 seconds and the home button after 0.8 seconds, so they
		// arrive one after the other.
		iTween.MoveTo(Buy1.gameObject,iTween.Hash("x",0.44,"y",0.2,"z",0,"time",1f,"delay",0.2,"easetype",iTween.EaseType.easeOutSine));
		
		iTween.MoveTo(Home.gameObject,iTween.Hash("x",0.75,"y",0.7,"time",1f,"delay",0.8,"easetype",iTween.EaseType.easeOutSine));
		

	}

	
	
	void Update () 
	{
		
		if (Input.GetMouseButtonDown(0))
		{		
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast (ray, out hit) ) 
			{
				if(hit.transform.name == "Home")
				{
				}
				
				if(hit.transform.name == "Buy1")
					{
					}
			}
			
			MovementControl(Input.mousePosition);
			checkLocks();
			
		}
	}
	
	
	void MovementControl(Vector2 position)
	{
		
		   if(Home.GetScreenRect().Contains(position))
		{
			Application.LoadLevel("Menu");
		}
		   if(Buy1.GetScreenRect().Contains(position))
		{
		}
		
		
	}
	
	 void checkLocks()
	{
		
	}
	
	
	private void checkWithProductId( string _productId)
	{
		// Only an exact string match hides the button; any other id leaves it visible.
		if(_productId=="com.timuzsolutions.funnrun.noads")
		{
			Buy1.gameObject.SetActive(false);
			
		}
		
	}
	
	
	void purchaseFailedEvent(string error){}
	
	void queryInventoryFailedEvent(string error){}

}
