/*
 * Game-over screen. On start it finds five GUI textures, slides them in with staggered iTween
 * moves, and sizes three text labels to the screen width. OnGUI waits for the player's StopRun
 * flag, then once adds this run's coins to the saved coin total and shows the best distance, coin
 * total and run distance. A left click inside the Play texture sets the next level name and loads
 * the loading scene.
 */
using UnityEngine;

public class TryAgain : MonoBehaviour {
	public Transform Char;
	private GUITexture play;
	private GUITexture Mg;
	private GUITexture Home;
	private GUITexture Ach;
	private GUITexture Lb;
	private GUIText highTxt;
	private GUIText Distance;
	private GUIText Coins;
	public Font _font;
	GUIStyle textStyle = new GUIStyle();
	public GUIStyle textStyle2 = new GUIStyle();
	bool totalsShown=false;
	int TotalCoins,TotalDistancePrev,TotalDistance,BestDistance;

	void Start () {
		Char.animation["Watching"].speed = 0.6f;
		
		play=GUIUtils.FindAndFit("Play");
		Mg=GUIUtils.FindAndFit("Mg");
		Home=GUIUtils.FindAndFit("Home");
		Ach=GUIUtils.FindAndFit("Ach");
		Lb=GUIUtils.FindAndFit("Lb");
		
		highTxt = GameObject.Find("bestTxt").guiText;
		Coins = GameObject.Find("Coins").guiText;
		Distance = GameObject.Find("distanceTxt").guiText;
		
		// Delays stagger the arrivals: Play at 0.1 s, Mg and Home at 0.6 s, Ach at 1 s, Lb at 1.2
		// s.
		iTween.MoveTo(play.gameObject, iTween.Hash("x", 0.47, "y", 0.081, "time", 1f, "delay", 0.1, "easetype", "easeOutBack"));
		iTween.MoveTo(Mg.gameObject, iTween.Hash("x", 0.65, "y", 0.09, "time", 1f, "delay", 0.6, "easetype", "easeOutExpo"));
		iTween.MoveTo(Home.gameObject, iTween.Hash("x", 0.34, "y", 0.092, "time", 1f, "delay", 0.6, "easetype", "easeOutExpo"));
		iTween.MoveTo(Ach.gameObject, iTween.Hash("x", 0.718, "y", 0.395, "time", 1f, "delay", 1, "easetype", "easeOutExpo"));
		iTween.MoveTo(Lb.gameObject, iTween.Hash("x", 0.718, "y", 0.553, "time", 1f, "delay", 1.2, "easetype", "easeOutExpo"));
		
		// Integer division, so a 720-pixel-wide screen gives size 40.
		highTxt.fontSize=Screen.width/18;
		Coins.fontSize=Screen.width/18;
		Distance.fontSize=Screen.width/18;
		
	}
	
	
	void OnGUI ()
	{
		textStyle.normal.textColor=Color.white;
		
		
		textStyle.fontStyle=FontStyle.Normal;
		textStyle2.fontStyle=FontStyle.Bold;
		
		textStyle.font=_font;
		
		// Set on every GUI pass, so the sizes follow the current screen width.
		textStyle.fontSize=Screen.width/18;
		textStyle2.fontSize=Screen.width/20;
		
		// Runs once, on the first GUI pass after the run stops; totalsShown keeps the coins from
		// being added to the saved total again on later passes.
		if (PlyerMStright.playerStraight.StopRun&&(totalsShown==false))
		{
			totalsShown=true;
			TotalCoins= PlayerPrefs.GetInt(GameEnums.Coins)+Gui_PlayArea.gui.Coins ;
			PlayerPrefs.SetInt(GameEnums.Coins,TotalCoins);
			
			TotalDistancePrev=PlayerPrefs.GetInt(GameEnums.Distance);
			TotalDistance=SmoothFollowCs.mee.distanceTraveled;
			// Keeps the larger value, and a tie keeps the saved one; a 500 run against a saved 800
			// shows 800.
			if(TotalDistance>TotalDistancePrev)
			{
				BestDistance=TotalDistance;
				
			}
			else
			{
				BestDistance=TotalDistancePrev;
			}
			highTxt.text = BestDistance.ToString();
			Coins.text = TotalCoins.ToString();
			Distance.text = TotalDistance.ToString();
		}
	}
	
	void Update ()
	{
		if(Input.GetMouseButtonDown(0))
		{
			MovementControl(Input.mousePosition);
		}
		
	}
	
	 void  MovementControl ( Vector2 position   ) {
		// GetScreenRect and mousePosition both count pixels from the bottom-left corner, so they
		// compare directly.
		if(play.GetScreenRect().Contains(position))
		{
			Loading.levelName="Game";
			Application.LoadLevel("LoadingScene");
		}
	}
}
