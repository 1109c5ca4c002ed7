/*
 * Drives the title menu. Start resizes the buttons, hides the best-score text and tweens the
 * camera (this object), whose completion callback enters camviews. camviews is a small state
 * machine on camview that moves the camera and slides button groups on or off screen. Update
 * hit-tests clicks against the buttons and either loads the game, switches between the main and
 * settings views, or opens the leaderboard or achievements.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Menu : MonoBehaviour {
	
	public Transform MenuChar;
	
	private GUITexture PlayBT;
	private GUITexture MoreBT;
	private GUITexture SettingBT;
	GUITexture leadboardbtn;
	GUITexture achivementbtn;

	GUITexture lbbtn;
	GUITexture homebtn;
	GUITexture SoundN;
	
	private bool Settingbool;
	
	GUITexture StoreBT;
	
	GUIText highTxt;
	/// <summary>
	/// Step that camviews acts on: 1 is the intro hop, 2 is the main menu and 3 is settings; clicks
	/// set it before calling camviews.
	/// </summary>
	int camview = 1;
	void Start () {
		camview = 1;
		Settingbool = false;
		MenuChar.animation["Playing"].speed = 0.6f;
		
		// FindAndFit also rescales each button for the current screen width, so objects with these
		// names must exist in the scene.
		PlayBT = GUIUtils.FindAndFit("PlayBT");
		MoreBT = GUIUtils.FindAndFit("MoreBT");
		SettingBT = GUIUtils.FindAndFit("SettingBT");
		
		
		StoreBT = GUIUtils.FindAndFit("StoreBT");
		achivementbtn = GUIUtils.FindAndFit("achivementbtn");
		lbbtn = GUIUtils.FindAndFit("leadboardbtn");
		homebtn = GUIUtils.FindAndFit("Home");
		SoundN = GUIUtils.FindAndFit("SoundN");

		highTxt = GameObject.Find("bestTxt").guiText;
		// Font size follows screen width, e.g. 1920 px gives 38; the text stays hidden until
		// showscore runs.
		highTxt.fontSize =  Screen.width/50;
		highTxt.gameObject.SetActive(false);

		// First camera hop; its callback starts the camviews chain while camview is still 1.
		iTween.MoveTo(gameObject,iTween.Hash("x", 51, "y", 40, "z", 1428, "time", 2.3, "delay", 0.3, "onComplete", "camviews", "onCompleteTarget", gameObject));
	
		
		BribeviaAdsManager.Instance.ShowAd(GameState.TitleScreen);
	}

	void camviews()
	{
		// State 1 makes a second hop and re-arms the callback, so the chain reaches state 2 and
		// the main menu without any input.
		if(camview == 1)
		{
		iTween.MoveTo(gameObject, iTween.Hash("x", 130 , "y", 0, "z", 1428, 
		"time",1.3 , "delay", 0, "onComplete","camviews", "onCompleteTarget", gameObject));
		camview = 2;
		}
		else if(camview == 2){
		// No callback here, so the chain stops until a click sets a new state.
		iTween.MoveTo(gameObject,iTween.Hash("x",150,"y",0,"z",1428,"time",1.5,"delay",0.2));
		MenuMove();
		removesettingbuttons();
		}
		else if(camview == 3){
			iTween.MoveTo(gameObject,iTween.Hash("x",135,"y",-100,"z",1666,"time",1.5,"delay",0.2));	
			MenuBack();
			Movesettingbuttons();
		}
	}
	
	IEnumerator wait()
	{	
		yield return new WaitForSeconds(2.0f);
		
		if(camview  == 1)	{
		
		MenuChar.animation.CrossFade("see");
		MenuChar.animation["see"].speed = 0.6f;
		camview = 2;
		
		}
		
	}
	
	void MenuMove()
	{
		print("move menu......");
		// Targets are viewport coordinates (0 to 1); MenuBack and removesettingbuttons park
		// buttons at y = -1 or x past 1, which is off-screen.
		iTween.MoveTo(PlayBT.gameObject,iTween.Hash("x",0.4,"y",0,"z",0
		,"time",1
		,"delay",0.2,"easetype",iTween.EaseType.linear));
		
		iTween.MoveTo(MoreBT.gameObject,iTween.Hash("x",0.6,"y",0,"z",0
		,"time",1
		,"delay",0.5,"easetype",iTween.EaseType.linear));
		
		iTween.MoveTo(SettingBT.gameObject,iTween.Hash("x",0.2,"y",0,"z",0
		,"time",1
		,"delay",0.5,"easetype",iTween.EaseType.linear));
		
		iTween.MoveTo(StoreBT.gameObject,iTween.Hash("x",0.8,"y",0.81,"z",0
		,"time",1
		,"delay",0.4,"easetype",iTween.EaseType.linear));
		
		iTween.MoveTo(achivementbtn.gameObject,iTween.Hash("x",0.86,"y",0.45,"z",0
		,"time",1
		,"delay",0.8,"easetype",iTween.EaseType.linear));
		
		// Last tween to finish (0.8 s delay plus 1 s), so its callback reveals the score once the
		// buttons settle.
		iTween.MoveTo(lbbtn.gameObject,iTween.Hash("x",0.86,"y",0.25,"z",0
		,"time",1
		,"delay",0.8,"easetype",iTween.EaseType.linear,"onComplete","showscore","onCompleteTarget",gameObject));
	
		MenuChar.animation.CrossFade("Playing");
		MenuChar.animation["Playing"].speed = 0.6f;
	}
	void showscore()
	{
		highTxt.gameObject.SetActive(true);
		// Shows the stored best distance; GetInt yields 0 when nothing is saved.
		highTxt.text = PlayerPrefs.GetInt(GameEnums.Distance).ToString();
	}
	void MenuBack()
	{
		print("move back.....");
		iTween.MoveTo(PlayBT.gameObject,iTween.Hash("x",0.4,"y",-1,"z",0
		,"time",0.5
		,"delay",0.2,"easetype",iTween.EaseType.linear));
		
		iTween.MoveTo(MoreBT.gameObject,iTween.Hash("x",0.6,"y",-1,"z",0
		,"time",0.5
		,"delay",0.2,"easetype",iTween.EaseType.linear));
		
		iTween.MoveTo(SettingBT.gameObject,iTween.Hash("x",0.2,"y",-1,"z",0
		,"time",0.5
		,"delay",0.2,"easetype",iTween.EaseType.linear));
		
		iTween.MoveTo(StoreBT.gameObject,iTween.Hash("x",1.2,"y",0.81,"z",0
		,"time",0.5
		,"delay",0.2,"easetype",iTween.EaseType.linear));
		
		iTween.MoveTo(achivementbtn.gameObject,iTween.Hash("x",1.5,"y",0.45,"z",0
		,"time",0.5
		,"delay",0.2,"easetype",iTween.EaseType.linear));
		
		iTween.MoveTo(lbbtn.gameObject,iTween.Hash("x",1.5,"y",0.25,"z",0
		,"time",0.5
		,"delay",0.2,"easetype",iTween.EaseType.linear));
		highTxt.gameObject.SetActive(false);

	}
	
	void Movesettingbuttons()
	{
		iTween.MoveTo(homebtn.gameObject,iTween.Hash("x",0.1,"y",0,"z",0
		,"time",0.5
		,"delay",0.5,"easetype",iTween.EaseType.linear));
		
		iTween.MoveTo(SoundN.gameObject,iTween.Hash("x",0.8,"y",0,"z",0
		,"time",0.5
		,"delay",0.5,"easetype",iTween.EaseType.linear));
	}
	
	void removesettingbuttons()
	{
		iTween.MoveTo(homebtn.gameObject,iTween.Hash("x",0.1,"y",-1,"z",0
		,"time",0.5
		,"delay",0.3,"easetype",iTween.EaseType.linear));
		
		iTween.MoveTo(SoundN.gameObject,iTween.Hash("x",0.8,"y",-1,"z",0
		,"time",0.5
		,"delay",0.3,"easetype",iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update ()
	{
	  	if (Input.GetMouseButtonDown(0))
		{
			 // While the web view is open, clicks skip the menu so taps on it don't trigger
			 // buttons underneath.
			 if(BribeviaAdsManager.Instance.IsShowingWebview)
			{
				print("moregames..clicked..");
			}
			else
			{
				MovementControl(Input.mousePosition);
			}
		}
	}
	
	void MovementControl(Vector2 position)
	{
 		// Separate ifs, not else-if, so every button whose rect holds the click reacts; parked
 		// buttons are off-screen and can't match.
 		if(PlayBT.GetScreenRect().Contains(position))
		{
			Loading.levelName ="Game";
			Application.LoadLevel("LoadingScene");
			camview = 1;
		}

		if(SettingBT.GetScreenRect().Contains(position))
		{
			print("====setttt=");
			camview = 3;
			camviews();
		}

		if(homebtn.GetScreenRect().Contains(position))
		{
			camview = 2;
			camviews();
		}

		if(StoreBT.GetScreenRect().Contains(position))
		{
		
		}

		if (lbbtn.GetScreenRect().Contains(position)) 
		{
		BribeviaAdsManager.Instance.ShowLeaderBoard (AdIDs.LeaderBoardID);
		}

		if (achivementbtn.GetScreenRect().Contains(position)) 
		{
		BribeviaAdsManager.Instance.ShowAchievements ();
		}


		
	}

}
