/*
 * Drives a character selection screen where the static index (0 to 6) picks a slot in place and in
 * the MainChars, priceArray and titleArray arrays. Each frame, Swipe reads mouse input: a press
 * raycasts into the scene and acts on the name of the hit object, and a release turns a mostly
 * horizontal drag into a step of index. Update then eases this object toward place[index].
 * Pressing playOrBuys on a slot either loads that character or, if there are enough coins, pays
 * for it, stores the new unlock count in PlayerPrefs and sets charSelected before loading the
 * LoadingScene.
 */
using UnityEngine;

using System;

public class characterSelTween : MonoBehaviour
{
		/// <summary>
		/// Static, so other scripts can read the selected slot; it is reset to 0 in Start.
		/// </summary>
		public static  int index;
		
		public Transform[] place;
		public Material[] levels;
		public float speed;
		private Vector2 firstPressPos ;
		private Vector2 secondPressPos ;
		private Vector2 currentSwipe ;
		public float FadeTime = 0.5f;
		float screenWidth, screenHight; 
		 GUITexture[] allChildren;
		public GUITexture home,bggg;
		public GameObject playOrBuy;
		Texture2D playTexture, buyTexture;
	
		public GameObject[] MainChars;
		public GameObject[] priceArray;
		public GameObject[] titleArray;
	
		GUIText TotalCoins;
	
		float scalingObj = 1.5f;
		public static characterSelTween mee;
	public GameObject nxtButton;
	public GameObject CharGroup;
	RaycastHit hit = new RaycastHit();
		Ray ray = new Ray();
	
	/// <summary>
	/// Step in x per Nxt or Prev press used when CharGroup is tweened.
	/// </summary>
	float increase = 1;
	int totallevels=5;
	/// <summary>
	/// Counts Nxt presses and is capped at totallevels-1, which is 4.
	/// </summary>
	int clickCount=0;
	/// <summary>
	/// Slot enlarged on the previous release, so it can be shrunk again when the selection moves.
	/// </summary>
	int lastIndex=0;
	
	public static string charSelected = string.Empty;
		void 	 Start ()
		{
				// Static reference to the newest instance, set before anything else in Start.
				mee = this;
				index=0;
				speed=5f;
		playTexture =  Resources.Load ("PlayButton") as Texture2D;
		buyTexture =  Resources.Load ("BuyButton") as Texture2D;
		
		
		playOrBuy = GameObject.Find("playOrBuys");
		
		playOrBuy.transform.renderer.material.mainTexture = buyTexture;
		
		
		//totalcoins
		TotalCoins = GameObject.Find("TotalCoins").guiText;
		// Font size follows screen width, for example 1080 / 18 = 60.
		TotalCoins.fontSize = Screen.width / 18;
		TotalCoins.text = "" + PlayerPrefs.GetInt(GameEnums.Coins);
		
		//homeButton
		
				home.pixelInset = new Rect( 0, 0 , (Screen.width / 10)  , (Screen.width / 10) );
		
		
		
				priceArray [1].SetActive(false);
				titleArray [1].SetActive(false);
				
		}
		
		void Update ()
		{
				
				Swipe ();
				
				// Subtracting (0,0,-3) adds 3 to z. Each frame closes speed*deltaTime of the gap,
				// about 10% with speed 5 at 50 fps.
				transform.position = Vector3.Lerp (transform.position, place [index].position - new Vector3 (0f, 0f, -3f), speed * Time.deltaTime);
				
		}
	
	public void checkCharacterLocks(int checkLock)
	{
		
		// The stored count is the highest slot paid for, so every slot up to it shows the play
		// texture: with a count of 2, slots 0 to 2 show play.
		if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars)>= checkLock)
			{
				playOrBuy.transform.renderer.material.mainTexture = playTexture;
			}
		else{
			playOrBuy.transform.renderer.material.mainTexture = buyTexture;
			}
		}

		public void Swipe ()
		{
	
				if (Input.GetMouseButtonDown (0)) {
						firstPressPos = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
			
						ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		
						if (Physics.Raycast (ray,out hit)) {
								print(index+ " hit.transform.name " +hit.transform.name);
								print("chars" + PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars));
				
								if (hit.transform.name == "playOrBuys") {
										
										// Slot 0 is free and loads at once.
										if(index == 0){
												charSelected="Player1";
												Loading.levelName = "Game";
												
												Application.LoadLevel ("LoadingScene");
										}
										
										if(index==1){
												// Already unlocked, or enough coins to buy. Coins
												// are taken only when the slot is not yet unlocked,
												// and the count is set to this slot's number, so
												// lower slots also pass the >= test. Example: count
												// 0, 30000 coins, slot 2 leaves 5000 coins and a
												// count of 2.
												if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars)>= 1 || PlayerPrefs.GetInt(GameEnums.Coins)>=10000)
												{
														if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars) < 1)
														{
																PlayerPrefs.SetInt(GameEnums.Coins,PlayerPrefs.GetInt(GameEnums.Coins) -10000);
																PlayerPrefs.SetInt(GameEnums.TotalUnlockedChars, 1);
														}
														charSelected="Player2";
														Loading.levelName = "Game";
														Application.LoadLevel ("LoadingScene");
												}else 
												{
												}
										
										}
								
										if(index==2){
												if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars)>= 2 || PlayerPrefs.GetInt(GameEnums.Coins)>=25000)
												{
														if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars) < 2)
														{
																PlayerPrefs.SetInt(GameEnums.Coins,PlayerPrefs.GetInt(GameEnums.Coins) -25000);
																PlayerPrefs.SetInt(GameEnums.TotalUnlockedChars, 2);
														}
														charSelected="Player3";
														Loading.levelName = "Game";
														Application.LoadLevel ("LoadingScene");
												}else 
												{
												}
								
										}
								
										if(index==3){
												if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars)>= 3 || PlayerPrefs.GetInt(GameEnums.Coins)>=50000)
												{
														if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars) < 3)
														{
																PlayerPrefs.SetInt(GameEnums.Coins,PlayerPrefs.GetInt(GameEnums.Coins) - 50000);
																PlayerPrefs.SetInt(GameEnums.TotalUnlockedChars, 3);
														}
														charSelected="Player4";
														Loading.levelName = "Game";
														Application.LoadLevel ("LoadingScene");
												}else 
												{
												}
								
										}
								
										if(index==4){
												if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars)>= 4 || PlayerPrefs.GetInt(GameEnums.Coins)>=100000)
												{
														if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars) < 4)
														{
																PlayerPrefs.SetInt(GameEnums.Coins,PlayerPrefs.GetInt(GameEnums.Coins) -100000);
																PlayerPrefs.SetInt(GameEnums.TotalUnlockedChars, 4);
														}
														charSelected="Player5";
														Loading.levelName = "Game";
														Application.LoadLevel ("LoadingScene");
												}else 
												{
												}
								
										}
								
										if(index==5){
												if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars)>= 5 || PlayerPrefs.GetInt(GameEnums.Coins)>=200000)
												{
														if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars) < 5)
														{
																PlayerPrefs.SetInt(GameEnums.Coins,PlayerPrefs.GetInt(GameEnums.Coins)-200000);
																PlayerPrefs.SetInt(GameEnums.TotalUnlockedChars, 5);
														}
														charSelected="Player6";
														Loading.levelName = "Game";
														Application.LoadLevel ("LoadingScene");
												}else 
												{
												}
								
										}
								
										if(index==6){
												if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars)>= 6 || PlayerPrefs.GetInt(GameEnums.Coins)>=300000)
												{
														if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars) < 6)
														{
																PlayerPrefs.SetInt(GameEnums.Coins,PlayerPrefs.GetInt(GameEnums.Coins)-300000);
																PlayerPrefs.SetInt(GameEnums.TotalUnlockedChars, 6);
														}
														charSelected="Player7";
														Loading.levelName = "Game";
														Application.LoadLevel ("LoadingScene");
												}else 
												{
												}
								
										}
								
										if(index==7){
												if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars)>= 7 || PlayerPrefs.GetInt(GameEnums.Coins)>=500000)
												{
														if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars) < 7)
														{
																PlayerPrefs.SetInt(GameEnums.Coins,PlayerPrefs.GetInt(GameEnums.Coins)-500000);
																PlayerPrefs.SetInt(GameEnums.TotalUnlockedChars, 7);
														}
														charSelected="Player7";
														Loading.levelName = "Game";
														Application.LoadLevel ("LoadingScene");
												}else 
												{
												}
											}
										}
								
				
										if (hit.transform.name == "home") {
										Application.LoadLevel ("Menu");
								}
						
								
								// When CharGroup sits at x = 0, clickCount becomes 1 whatever it
								// was, then the group tweens to x = -clickCount*increase. From
								// clickCount 1, one press gives 2 and a target x of -2.
								if (clickCount<totallevels-1 && hit.transform.name == "Nxt") {
										clickCount++;
										if (CharGroup.transform.position.x == 0) {
												clickCount = 1;
										}

										if (CharGroup.transform.position.x == -300) {
										} else {
												iTween.MoveTo (CharGroup, iTween.Hash ("x", clickCount*-increase, "time", 0.1));
										}
								}

								if (clickCount > 0 && hit.transform.name == "Prev") {

								
										// When clickCount falls below 1 the group goes back to
										// 0*increase = 0. Otherwise it moves one increase to the
										// right of where it is now.
										if (CharGroup.transform.position.x != 0) {
												clickCount--;
												if (clickCount < 1) {
														iTween.MoveTo (CharGroup, iTween.Hash ("x", clickCount*increase, "time", 0.1));
												} else {
														iTween.MoveTo (CharGroup, iTween.Hash ("x", CharGroup.transform.position.x + increase, "time", 0.1));
												}
										} else {
									
										}
								}

								// Tapping a character picks its slot directly, Ch1 to Ch7 giving 0
								// to 6.
								if (hit.transform.name == "Ch1") {
										index = 0;
								}

								if (hit.transform.name == "Ch2") {
										index = 1;
								}
								if (hit.transform.name == "Ch3") {
										index = 2;
								}
								if (hit.transform.name == "Ch4") {
										index = 3;
								}
								if (hit.transform.name == "Ch5") {
										index = 4;
								}
								if (hit.transform.name == "Ch6") {
										index = 5;
								}
								if (hit.transform.name == "Ch7") {
										index = 6;
								}
								if (hit.transform.name == "StoreButton") {
										Application.LoadLevel ("StorePage");
								}
						}
			
			
						// Also runs on presses that hit nothing, so the home GUI texture works
						// through its screen rectangle.
						MovementControl (Input.mousePosition);
				}
		
		
				if (Input.GetMouseButtonUp (0)) {
						secondPressPos = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
			
						currentSwipe = new Vector2 (secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
						currentSwipe.Normalize ();
			
						// After normalizing, |y| < 0.5 keeps only drags within 30 degrees of
						// horizontal. A drag from (500,300) to (300,320) gives about (-0.995,
						// 0.0995), so a left swipe adds one to index.
						if (currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f && index<6) {
								index++;
						}
			
			
						if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f && index>0) {
								index--;
						}
		
						print(index + " : index");
		
		// The neighbours and the slot selected before shrink back to scale 1 and hide their price
		// and title, while the selected slot is drawn at twice its size. With index up to 6 and
		// index+1 used below 6, each of the three arrays needs at least 7 entries.
		if(index>0){
			MainChars[index-1].transform.localScale= new Vector3(1f, 1f, 1f);
			priceArray[index-1].SetActive(false);
			titleArray[index-1].SetActive(false);
		}
		
		if(index<6){
		MainChars[index+1].transform.localScale= new Vector3(1f, 1f, 1f);
			priceArray[index+1].SetActive(false);
			titleArray[index+1].SetActive(false);
		}
		MainChars[lastIndex].transform.localScale= new Vector3(1f, 1f, 1f);
			priceArray[lastIndex].SetActive(false);
			titleArray[lastIndex].SetActive(false);
		lastIndex = index;
			
		MainChars[index].transform.localScale = new Vector3(2f, 2f, 2f);
			priceArray[index].SetActive(true);
			titleArray[index].SetActive(true);
		
		}
		
		// Runs every frame, not only on release, so the play or buy texture always matches the
		// current index.
		checkCharacterLocks(index);
		
		}
		
		
		/// <summary>
		/// Leaves for the Menu scene when the press falls inside the home texture's screen
		/// rectangle.
		/// </summary>
		void MovementControl (Vector2 position)
		{
				if (home.GetScreenRect ().Contains (position)) {
						Application.LoadLevel ("Menu");
						print ("home");
				}
		}
}
