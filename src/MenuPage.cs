/*
 * Drives the main menu: Start sizes the GUITexture buttons to the screen and schedules their fade,
 * move and scale entrances with iTween, then starts the menu audio after a delay. Update turns
 * each left click into a 3D raycast against the play button model and a hit test against the 2D
 * buttons in MovementControl. The settings button toggles a popup through show, and the play and
 * store buttons record the target level in Loading.levelName before opening the loading scene.
 */
using UnityEngine;
using System.Collections;

public class MenuPage : MonoBehaviour {

	public GameObject title;
	public GameObject Player;
	public GUITexture Settings,SettingsPop,audioBtn,MgBtn;
	public GUITexture Lboard,Achievments,playBtn,Store;
	public GUITexture Mg;
	/// <summary>
	/// True while the popup is hidden; Start sets it again, as the popup starts hidden each time the
	/// menu loads.
	/// </summary>
	private static bool showSettings = true;
	public GUITexture Gplus;
	public GUITexture FBShare;
	/// <summary>
	/// Static, so it counts menu loads for the whole run of the app, not per scene.
	/// </summary>
	public static int showedtimes;
	void Start () {
		showedtimes++;
		showSettings = true;
		// Sizes follow screen width only, so buttons stay square: at 800 pixels the settings
		// button is 100 by 100 and the popup about 667 by 327.
		Settings.pixelInset = new Rect(0,0,Screen.width/8,Screen.width/8);
		SettingsPop.pixelInset = new Rect(0,0,Screen.width/1.2f,Screen.width/2.45f);
		Lboard.pixelInset = new Rect(0,0,Screen.width/10,Screen.width/10);
		Achievments.pixelInset = new Rect(0,0,Screen.width/10,Screen.width/10);
		FBShare.pixelInset = new Rect(0,0,Screen.width/8,Screen.width/8);
		playBtn.pixelInset = new Rect(0,0,Screen.width/6,Screen.width/6);
		Store.pixelInset = new Rect(0,0,Screen.width/8,Screen.width/8);
		audioBtn.pixelInset = new Rect(0,0,Screen.width/8,Screen.width/8);
		MgBtn.pixelInset = new Rect(0,0,Screen.width/8,Screen.width/8);
		
		
		// Entrances are staggered by delay: the title at once, Settings, Mg and the play button
		// fade from 2 seconds, Store and FBShare from 3, and the play button's elastic scale
		// starts at 2.5.
		iTween.MoveTo(Player, iTween.Hash("z", 0, "time",5, "delay", 0));
		iTween.FadeTo(title, iTween.Hash("alpha", 1, "time", .5, "delay", 0, "easetype", "easeincubic"));
		iTween.FadeTo(playBtn.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 2, "easetype", "easeincubic",
		                                                                          "onComplete", "ShakeComplete",
		                                                                          "onCompleteTarget", gameObject));
		iTween.ScaleTo(playBtn.gameObject, iTween.Hash("x", .13, "y", .07, "z", 54.6, "time", 1, "delay", 2.5, "easetype", "easeOutElastic"));
		iTween.FadeTo(Store.gameObject, iTween.Hash("alpha", 1, "time", .7, "delay", 3, "easetype", "easeincubic"));
		iTween.MoveTo(title, iTween.Hash("x",-10.4, "y", 17.25, "time",1, "delay", 2,"easetype", "easeOutElastic"));
        iTween.ScaleTo(title, iTween.Hash("x",29, "y", 29, "z", 29, "time",2, "delay", 2,"easetype", "easeOutElastic"));
		iTween.FadeTo(title, iTween.Hash("alpha", 1, "time", .5, "delay", 0, "easetype", "easeincubic"));
		iTween.FadeTo(Settings.gameObject, iTween.Hash("alpha", 1, "time", .5, "delay", 2, "easetype", "easeincubic"));
		iTween.FadeTo(Mg.gameObject, iTween.Hash("alpha", 1, "time", .5, "delay", 2, "easetype", "easeincubic"));
		iTween.FadeTo(FBShare.gameObject, iTween.Hash("alpha", 1, "time", .5, "delay", 3, "easetype", "easeincubic"));
		iTween.FadeTo(Lboard.gameObject, iTween.Hash("alpha", 1, "time", .5, "delay", 3.2f, "easetype", "easeincubic"));
		iTween.FadeTo(Achievments.gameObject, iTween.Hash("alpha", 1, "time", .5, "delay", 3.2f, "easetype", "easeincubic"));
		StartCoroutine(PlayAudio());
				
	}
	
	/// <summary>
	/// Called by name when the play button fade ends, through the "onComplete" entry above.
	/// </summary>
	void ShakeComplete() {
		Debug.Log("The shake completed!");
	}
	/// <summary>
	/// Every rect is tested on its own, so a click inside overlapping buttons triggers each of
	/// them. position is in screen pixels, matching GetScreenRect.
	/// </summary>
	void MovementControl(Vector2 position) {
		if (Settings.GetScreenRect().Contains(position)) {
			if (showSettings)
			{
				show(true);
				showSettings=false;
			}
			else
			{
				show(false);
				showSettings = true;
			}
		}
		if (playBtn.GetScreenRect().Contains(position)) {
			// The loading scene is opened first and reads Loading.levelName to find the real
			// destination, so the name must be set before LoadLevel.
			Loading.levelName = "characterSelection";
			Application.LoadLevel("LoadingScene");
		}
		if (Store.GetScreenRect().Contains(position)) {
			Loading.levelName = "StorePage";
			Application.LoadLevel("LoadingScene");
		}
		if (FBShare.GetScreenRect().Contains(position)) {
			BribeviaAdsManager.Instance.FBShare ();
		}
		if (Lboard.GetScreenRect().Contains(position)) {
			BribeviaAdsManager.Instance.ShowLeaderBoard(AdIDs.LeaderBoardID);
		}
		if (Achievments.GetScreenRect().Contains(position)) {
			BribeviaAdsManager.Instance.ShowAchievements();
		}
	}

	/// <summary>
	/// Positions are viewport fractions: showing slides the audio and Mg buttons to x 0.13 and 0.7
	/// and lifts the popup to y 0.095, and hiding moves all three off screen to -0.2 or -0.3 while
	/// fading them out.
	/// </summary>
	void show(bool visible)
	{
		if (visible) 
		{
			iTween.MoveTo(audioBtn.gameObject, iTween.Hash("x",0.13f, "time",1, "delay", 0));
			iTween.FadeTo(audioBtn.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 0));
			iTween.MoveTo(MgBtn.gameObject, iTween.Hash("x",0.7f, "time",1, "delay", 0));
			iTween.FadeTo(MgBtn.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 0));
			iTween.MoveTo(SettingsPop.gameObject, iTween.Hash("y",0.095f, "time",1, "delay", 0));
			iTween.FadeTo(SettingsPop.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 0));
		}
		else {
			iTween.MoveTo(audioBtn.gameObject, iTween.Hash("x",-0.2f, "time",1, "delay", 0));
			iTween.FadeTo(audioBtn.gameObject, iTween.Hash("alpha", 0, "time", 1, "delay", 0));
			iTween.MoveTo(MgBtn.gameObject, iTween.Hash("x",-0.2f, "time",1, "delay", 0));
			iTween.FadeTo(MgBtn.gameObject, iTween.Hash("alpha", 0, "time", 1, "delay", 0));
			iTween.FadeTo(SettingsPop.gameObject, iTween.Hash("alpha", 0, "time", 1, "delay", 0));
			iTween.MoveTo(SettingsPop.gameObject, iTween.Hash("y",-0.3f, "time",1, "delay", 0));
		}
	}
	
	private AsyncOperation op;
	/// <summary>
	/// Kept as fields and reused on every click.
	/// </summary>
	RaycastHit hit = new RaycastHit();
	Ray ray = new Ray();
	
	/// <summary>
	/// audio needs an AudioSource on this object.
	/// </summary>
	IEnumerator PlayAudio()
	{
		yield return new WaitForSeconds(1.5f);
		audio.Play();
	}

	void Update () {
		if (Input.GetMouseButtonDown(0))
		{
			// Clicks are ignored while the ads manager shows a web view, so touches on it do not
			// reach the menu.
			if (BribeviaAdsManager.Instance.IsShowingWebview)
				return;
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			// A hit on the 3D object named PlayButton goes straight to the Game level, skipping
			// character selection.
			if (Physics.Raycast(ray, out hit)) {
				if(hit.transform.name == "PlayButton"){
					Loading.levelName = "Game";
					Application.LoadLevel("LoadingScene");
				}
			} 
			// Runs even after the raycast branch, so one click can trigger both checks.
			MovementControl(Input.mousePosition);
			
		}
	}
}
