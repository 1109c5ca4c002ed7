/*
 * Controls the runner: Update turns mouse or touch drags into lane changes, jumps and rolls, eases
 * myplayer toward one of three lane x positions, raycasts for ground and holds the rigidbody's
 * forward speed at PlayerVelocity. Triggers and collisions collect coins, keys and magnets, attach
 * to a rope, start a fall on obstacles and pass ramp and water-road states to SmoothFollowCs.mee.
 * StopRun gates all running; after Fall sets it, a coroutine opens a continue popup whose price
 * rises with each use, and MovementControl either buys the continue with stored coins or loads
 * TryAgain. Start must find the named GUI objects and sets the static playerStraight that both
 * cameras read.
 */
using UnityEngine;
using System.Collections;

public class PlyerMStright : MonoBehaviour 
{
	public float rotationSpeed=10;
	/// <summary>
	/// Lane index into positionArray: 0 is x -11, 1 is x 0, 2 is x 11, and the runner starts in the
	/// middle lane.
	/// </summary>
	int currentIndex = 1;
	float minimumDrag = 20;
	public Transform center;
	public GameObject Coineffect;
	private int tapDistance;
	private float force = 1000;
	public float speed = 1;
	float spee = 1;
	bool moveIt = true;
	Vector3 axis = Vector3.up;
	
	public AudioClip fallClip;
	public AudioClip HurtSound;
	public AudioClip coinClip;
	public AudioClip jumpClip;
	public AudioClip runClip;
	public AudioClip slideClip;
	public AudioClip loopcoinClip;
	public AudioClip magnetClip;
	private GameObject Rope;
	private GameObject grabbedRope;
	private GameObject testCoin;
	private Quaternion startRotation;
	private Vector3 startPosition;
	
	public static bool NearRope;
	
	
	public static int number;
	
	private GameObject Continuepopup;
	private GUITexture Keepgoing;
	private GUITexture END;
	private GUITexture KeepgoingBT;
	private int levelfailcounter;
	private GUIText keepCoin;
	private int deductedcoin;
	private GameObject blackpatch;
	private GUITexture StopNPlay;
	private int savemeCount;
	
	private AnimationManager animationManager;
	public Animator anim;
	private int turnRight;
	private  int turnLeft;
	public GameObject L;
	public GameObject R;
	/// <summary>
	/// While true, Update skips swipes, lane easing, ground checks and velocity, and taps go to
	/// MovementControl instead.
	/// </summary>
	public bool StopRun;
	public bool isGround; 
	/// <summary>
	/// Set in Start; SmoothFollow reads PlayerVelocity, and SmoothFollowCs reads StopRun, isGround
	/// and myplayer through it.
	/// </summary>
	public static PlyerMStright playerStraight;
	
	private Vector3[] positionArray;
	Ray ray;
	LoopTrackCs lt;
	public float PlayerVelocity;
	float maxJumpHeight=10;
	float jumpSpeed=7;
	float fallSpeed=12;
	
	/// <summary>
	/// Set on a fall or an obstacle hit; it blocks Jump and the pause button and stops the low-y
	/// fall check from repeating until a continue clears it.
	/// </summary>
	public bool feltDown;
	public ParticleEmitter waterPartcls;
	
	float dragX;
	float dragY;
	float absDragX, absDragY;
	int savedCoins;
	bool canPlayerMove;
	public bool StratTimer;
	Vector3 fallPos;
	bool isRestarted;
	public static bool runningfirst = false;
	bool activeInput;
	Vector2 currentPos;

	 
	public GameObject myplayer;
	 
	
	bool InAir;
	float groundHeight;
	Vector3 groundPos;
	public bool inputJump;
	
	void Start()
	{
		savemeCount = 0;
		StratTimer = false;
		NearRope = false;
		caveEnter = false;
		Continuepopup = GameObject.Find("Continuepopup");
		Keepgoing = GUIUtils.FindAndFit("keepgog");
		KeepgoingBT = GUIUtils.FindAndFit("KeepgoingBT");
		keepCoin = GameObject.Find("keepCoin").guiText;

		blackpatch = GameObject.Find("blackpatch");
		// GameObject.Find skips inactive objects, so blackpatch and Continuepopup are looked up
		// before being deactivated here and at the end of Start.
		blackpatch.SetActive(false);
		END = GUIUtils.FindAndFit("END");
		StopNPlay = GUIUtils.FindAndFit("StopNPlay");
		
		
		 flip = false;
		startRotation = transform.rotation;
		startPosition = transform.position;
		
		StopRun=false;
		
		positionArray = new Vector3[3];
		// The lane targets copy the player's current y and z, but Update only uses their x.
		positionArray[0] = new Vector3(-11, myplayer.transform.position.y , myplayer.transform.position.z);			
		positionArray[1] = new Vector3(0, myplayer.transform.position.y , myplayer.transform.position.z);
		positionArray[2] = new Vector3(11, myplayer.transform.position.y, myplayer.transform.position.z);		
		
		playerStraight = this;
		
		tapDistance = Screen.width/20;
		// The swipe threshold scales with screen width: on a 1200-pixel screen a drag must exceed
		// 40 pixels.
		minimumDrag = Screen.width/30;
		waterPartcls =	 LoopTrackCs.looptrackCs.waterDrops;
		feltDown = false;
		testCoin = GameObject.FindGameObjectWithTag("Coin");						
		Rope = GameObject.Find("Rope");
		Continuepopup.SetActive(false);
	
	// A continue puts myplayer back at playerRestore2; it starts here and is replaced at each
	// startPoint trigger.
	playerRestore2 = myplayer.transform.position;
		BribeviaAdsManager.Instance.ShowAd(GameState.InPlay);
	}
	
	public static bool gototry = false;
		
	/// <summary>
	/// Handles a tap while stopped: only buys a continue when stored coins exceed the current price
	/// strictly; END opens game over.
	/// </summary>
	void MovementControl(Vector2 position)
	{
		// Example: with 60 stored coins a price of 45 is bought, leaving 15; a price of exactly 60
		// is refused.
		if(Keepgoing.GetScreenRect().Contains(position) &&  deductedcoin < PlayerPrefs.GetInt(GameEnums.Coins))
	    {
				 savedCoins=PlayerPrefs.GetInt(GameEnums.Coins);
				StopRun=false;
			
				savedCoins=savedCoins-deductedcoin;
				
				// The display count and the stored PlayerPrefs value both drop by the price.
				Gui_PlayArea.gui.Coins=(Gui_PlayArea.gui.Coins - deductedcoin);
				PlayerPrefs.SetInt(GameEnums.Coins,savedCoins);
				
				
				anim.SetBool("Dead",false);
				// comeDown with no delay clears the animator flags and resets timeScale, and it
				// only does so because StopRun was cleared above.
				StartCoroutine(comeDown(0));
	
				feltDown = false;
				Continuepopup.SetActive(false);
				blackpatch.SetActive(false);
				myplayer.transform.position = playerRestore2;
				
				StopNPlay.gameObject.SetActive(true);
			
				StratTimer = false;
			
	    	
		  }
		if(END.GetScreenRect().Contains(position))
		{
			Application.LoadLevel("TryAgain");
		}
		
	}
	void PauseControl(Vector2 pos)
	{
		
		if(StopNPlay.GetScreenRect().Contains(pos) && !feltDown && !Gui_PlayArea.gamePause)
		{
			// Pausing needs a grounded, non-kinematic body; every other case takes the resume
			// branch, turning physics back on and clearing StopRun.
			if(!rigidbody.isKinematic && isGround)
			{
				anim.SetBool("Idle",true);
				rigidbody.isKinematic = true;
				StopRun = true;
				StopNPlay.texture = Resources.Load("StopBT") as Texture2D;
			}
			else
			{
				anim.SetBool("Idle",false);
				rigidbody.isKinematic = false;
				StopRun = false;
				StopNPlay.texture =  Resources.Load("GoBT") as Texture2D;
			}
		}
	}
	
	void   Update ()
	{
		if(StopRun)
		{
			// Taps are ignored while the ad webview is showing.
			if(!BribeviaAdsManager.Instance.IsShowingWebview) {
			if(Input.GetMouseButtonDown (0))
			{
				MovementControl (Input.mousePosition);
			}}
		}
		if(!BribeviaAdsManager.Instance.IsShowingWebview) {
		if(Input.GetMouseButtonDown (0))
		{
			if(!Gui_PlayArea.gamePause){
			PauseControl(Input.mousePosition);
			}
		}
		}
		if(!StopRun)
		{
			// A Lerp factor of 5*deltaTime closes about a twelfth of the gap per frame at 60 fps,
			// so a lane change eases in instead of snapping.
			if(moveIt)
				myplayer.transform.position = Vector3.Lerp(myplayer.transform.position, new Vector3(positionArray[currentIndex].x,myplayer.transform.position.y,myplayer.transform.position.z  ) ,5*Time.deltaTime );		
			// canPlayerMove arms one gesture per press: the first drag past minimumDrag fires an
			// action and disarms it until the next press or release.
			if(Input.GetMouseButtonDown(0))
			{	
				canPlayerMove = true;
				currentPos = Input.mousePosition;
			}
			if(Input.GetMouseButton(0)) 
			{
				dragX = Input.mousePosition.x - currentPos.x;
				dragY = Input.mousePosition.y - currentPos.y;
				
				if(dragX < 0) 
				{
					absDragX = -1 * dragX;
				}
				
				else
				{
					absDragX = dragX;
				}
				
				if(dragY < 0) 
				{
					absDragY = -1 * dragY;
				}
				else
				{
					absDragY = dragY;
				}
				if(canPlayerMove) {
				
					// The larger axis wins, so a drag of (-50, 30) counts as horizontal and, past
					// minimumDrag, as a left turn.
					if(absDragX > absDragY) {
						if(absDragX > minimumDrag) { 
							
							// A left swipe moves one lane left, a right swipe one lane right.
							if(dragX < 0) {
							LeftTurn();
							canPlayerMove = false;
							}				
							else {
							RightTurn();
							canPlayerMove = false;
								
							}
						}
						
					}
					else {
					
					
					   	if(absDragY > minimumDrag) 
					   	{ 
						   	// Downward drags roll and upward drags jump.
						   	if(dragY < 0){
						    	Roll();
						   	canPlayerMove = false;
						    }	
						   	else {
						    	Jump();
						    	canPlayerMove = false;	
						   	}	 
					   	}
					}
				}
			}
			if(Input.GetMouseButtonUp(0))
			{
				 canPlayerMove = true;
			}
			
			
			// isGround is reset each frame and set only when a 4-unit downward ray from myplayer
			// hits a collider tagged Ground.
			isGround = false;
			RaycastHit hit;
			if(Physics.Raycast(myplayer.transform.position,-transform.up, out hit, 4))
			{
			
				Debug.DrawRay(myplayer.transform.position, -transform.up, Color.red);
				if(hit.collider.tag=="Ground")
				{
					isGround = true;
				}
				else
				{
					isGround = false;
				}
			}
		
			if(!isGround)
			{
				// Below y -4 without ground counts as a fall, once until the runner is back.
				if(transform.position.y < -4 && !feltDown)
				{
					StartCoroutine(FallDown());
					feltDown = true;
				}
			}
			// Only the y velocity comes from physics: x is zeroed because lanes are driven by
			// position, and z is forced to PlayerVelocity.
			if(rigidbody != null && !rigidbody.isKinematic)
			rigidbody.velocity = new Vector3(0,rigidbody.velocity.y,PlayerVelocity);
		
		}
		
		
	}
	/// <summary>
	/// Waits a tenth of a second, then plays the fall clip on this object's audio source.
	/// </summary>
	IEnumerator FallDown()
	{
		yield return new  WaitForSeconds(0.1f);
		audio.clip = fallClip;
		audio.Play();
	}
	void StopRuning()
	{
		// Chooses the animation by whether physics is already off; the rope trigger calls this
		// before it sets isKinematic.
		if(!rigidbody.isKinematic)
		{
			anim.SetBool("Run",false);
			anim.SetBool("Idle",true);
			PlayerVelocity = 0;
		}
		else
		{
			anim.SetBool("Run",false);
			anim.SetBool("RopeJump", true);
			PlayerVelocity = 0;
		}
	}
	void OnRope()
	{
		anim.SetBool("Run",false);
		PlayerVelocity = 0;
	}
	
	void RightTurn()
	{
		if(isGround)
		{
			// A turn made on the ground also gives a small upward push.
			rigidbody.AddForce(Vector3.up*15000);
		}	
		currentIndex++;
		// The index is clamped to 0..2, so a turn from an edge lane keeps the lane but still plays
		// the turn animation.
		if(currentIndex <= 0)
		{
			currentIndex = 0;
		}
		if(currentIndex >= 2)
		{
			currentIndex = 2;
		}
		anim.SetBool("RightTurn",true);
		
	}
	void LeftTurn()
	{
		if(isGround)
		{
			rigidbody.AddForce(Vector3.up*15000);
		}	
		currentIndex--;
		if(currentIndex <= 0)
		{
			currentIndex = 0;
		}
		if(currentIndex >= 2)
		{
			currentIndex = 2;
		}
		anim.SetBool("LeftTurn",true);
	}
	
	
	void BounceJump()
	{
		// Bounce pads slow time to 0.6 and push harder than a jump; comeDown waits 0.6 scaled
		// seconds, about one real second, before restoring timeScale.
		if(!boosterEnabled)
		{
			audio.PlayOneShot(jumpClip);
			if(!StopRun)
		{
			anim.SetBool("Jump",false);
			Time.timeScale = 0.6f;
			rigidbody.AddForce(Vector3.up*38000);
		}
		StartCoroutine(comeDown(0.6f));
		}
		
	}
	
	void Jump()
	{
		// A jump needs ground contact, no fall in progress and no booster.
		if (isGround && !feltDown && !boosterEnabled)
		{
			audio.PlayOneShot(jumpClip);
			rigidbody.AddForce(Vector3.up*36000);
			if(!StopRun)
			{
				anim.SetBool("Jump",true);
				print("jump fun..");
			}
			
			
			StartCoroutine(comeDown(0.6f));
		}
		if(feltDown)
		{
			anim.SetBool("Jump",false);
			anim.SetBool("RopeJump",false);
		}
	}
	void Roll()
	{
		if(!boosterEnabled)
		{
			audio.PlayOneShot(slideClip);
			// In the air a roll becomes a downward push instead of the roll animation.
			if(!isGround)
			{
				rigidbody.AddForce(Vector3.down* 30000);
			}
			else
			{
				anim.SetBool("Roll",true);
			StartCoroutine(SlideDown(0.8f));
			}
		}
	
	
	}
	public void Fall()
	{
		// The StopRun guard lets repeated hits during one death start only one delay; the backward
		// force and zeroed velocity end the forward run.
		if(!StopRun)
		{
			StopRun = true;
			rigidbody.AddForce(0, 0, -40000f);
			anim.SetBool("Jump",false);
			anim.SetBool("Dead",true);
			anim.SetBool("Jump",false);
			if(!rigidbody.isKinematic)
				rigidbody.velocity = new Vector3(0,0,0);
			StartCoroutine(delayforTryAgain());
		}
	}
	IEnumerator delayforTryAgain()
	{
		anim.SetBool("Jump",false);
		anim.SetBool("Dead",true);
		// After 1.16 seconds ContinueGame opens the popup.
		yield return new WaitForSeconds(1.16f);
		StopRun = true;
		Invoke("ContinueGame",0);
	}
	
	void ContinueGame()
	{
		StopRun = true;
		StopNPlay.gameObject.SetActive(false);
		Continuepopup.SetActive(true);
		blackpatch.SetActive(true);
		// When the slide-in finishes, iTween calls TimerStart on this object, which sets
		// StratTimer.
		iTween.MoveTo(Continuepopup,iTween.Hash("x",2051.25f,"y",571.55f,"z",-4299.0,"time",0.3,"delay",0,"easetype",  "easeOutExpo","onComplete","TimerStart","onCompleteTarget",gameObject)); 
			// Each continue raises the price tier: 10-49 first, then 50-99, 100-499, 500-999,
			// 1000-1999, and 2000-7999 from the sixth on, because integer Random.Range excludes
			// its maximum.
			if(savemeCount == 0)
			{
				deductedcoin = Random.Range(10,50);
				savemeCount = 1;
			}
			else if(savemeCount == 1)
			{
				deductedcoin = Random.Range(50,100);
				savemeCount = 2;
			}
			else if(savemeCount == 2)
			{
				deductedcoin = Random.Range(100,500);
				savemeCount = 3;
			}
			else if(savemeCount == 3)
			{
				deductedcoin = Random.Range(500,1000);
				savemeCount = 4;
			}
			else if(savemeCount == 4)
			{
				deductedcoin = Random.Range(1000,2000);
				savemeCount = 5;
			}
			else if(savemeCount == 5)
			{
				deductedcoin = Random.Range(2000,8000);
				savemeCount = 5;
			}

				keepCoin.text = deductedcoin.ToString();
				keepCoin.fontSize = Screen.width/35;
		 		print("Before life: "+PlayerPrefs.GetInt(GameEnums.Coins));
		 	
	}
	void TimerStart()
	{
		StratTimer = true;
	}
	IEnumerator restoreGravity()
	{
		yield return new WaitForSeconds(1f);
	}
	
	/// <summary>
	/// Toggles myplayer on and off nTimes times and always ends with it active; with nTimes of 0 it
	/// only activates it.
	/// </summary>
	IEnumerator Blink(int nTimes, float timeOn, float timeOff) 
	{
		while (nTimes > 0) 
		{
        	myplayer.SetActive(true);
          	yield return new WaitForSeconds(timeOn);
          	myplayer.SetActive(false);
          	yield return new WaitForSeconds(timeOff);
        	nTimes--;
    	}
   		myplayer.SetActive(true);
    }
	IEnumerator SlideDown(float time)
	{
		yield return new WaitForSeconds(time);
		anim.SetBool("Roll",false);
	}
	/// <summary>
	/// Returns the animator to running and resets time and the bounce flag, but only if no fall has
	/// set StopRun in the meantime.
	/// </summary>
	IEnumerator comeDown(float delay)
	{

		yield return new WaitForSeconds(delay);
		if(!StopRun)
		{
			anim.SetBool("Jump",false);
			anim.SetBool("LeftTurn",false);
			anim.SetBool("RightTurn",false);
			anim.SetBool("Roll",false);
			anim.SetBool("Dead",false);
			anim.SetBool("Idle",false);
			anim.SetBool("Ropeout",false);
			Time.timeScale = 1;
			flip = false;
			StopRun=false;
			
		}

	}
	bool playlooptrack;
	IEnumerator stoploopsound()
	{
		yield return new WaitForSeconds(0.2f);
		playlooptrack = false;
	} 
	void  OnTriggerEnter ( Collider other)
	{ 
		if(other.tag =="Coin")
		{
			other.gameObject.SetActive(false);
			// The coin clip is skipped while playlooptrack is set.
			if(!playlooptrack){
				audio.PlayOneShot(coinClip);
			}
			Gui_PlayArea.gui.Coins++;
				
			// Each coin is saved at once, so the stored count follows the display count.
			PlayerPrefs.SetInt(GameEnums.Coins,  Gui_PlayArea.gui.Coins);
		}
		if(other.tag =="cave")
		{
			caveEnter = true;
		}
    
		if(other.tag =="Bounce")
		{
			flip =true;
			BounceJump();
		}
		// A rope is grabbed only while airborne: the runner moves to ropepoint, its physics stops,
		// and it is parented to the rope, rotated 90 degrees on x.
		if(other.name == "Rope" && !isGround)
		{
			StopRuning();
			grabbedRope = other.gameObject;
			other.GetComponent<BoxCollider>().isTrigger = false;
			rigidbody.isKinematic = true;
			transform.position = GameObject.Find("ropepoint").transform.position;
			transform.parent = other.transform;
			transform.localEulerAngles = new Vector3(90,0,0);
		}
		// Obstacles are ignored while the booster is on.
		if(other.tag == "Obstacle" && !boosterEnabled)
		{			
			feltDown = true;
			audio.PlayOneShot(HurtSound);
			Fall();
		}
		
		if(other.tag == "Magnet")
		{
			audio.PlayOneShot(magnetClip);
			magnetEnabled = true;
			StartCoroutine(magnetDelay());
		}
	
		if(other.gameObject.name == "camNormalTrigger")
		{	
			StartCoroutine(getCameraDown());	
				
		}
		if(other.tag == "Key")
		{
			PlayerPrefs.SetInt(GameEnums.Keys, PlayerPrefs.GetInt(GameEnums.Keys) + 1);
		}
		if(other.tag == "Ramp")
		{
			SmoothFollowCs.mee.runOnGround = false;
				playerY = myplayer.transform.position.y;
		}
		if(other.tag =="SlideObstacle")
		{
			// A SlideObstacle is passed only while the Roll flag that Roll set is still on.
			if(!anim.GetBool("Roll"))
			{
				Fall();
			}
		}
		if(other.tag == "startPoint")
		{
		// Records the position and lane that a continue restores.
		playerRestore = transform.position;
			playerRestore2 = myplayer.transform.position;
			restoreIndex = currentIndex;
		}
	}
	IEnumerator magnetDelay()
	{
		// Each pickup takes a new number, and only the coroutine whose number is still the latest
		// turns the magnet off and hides the icon.
		int pickup = ++magnetPickups;
		yield return new WaitForSeconds(15);
		// A later magnet runs its own 15 seconds.
		if(pickup != magnetPickups) yield break;
		magnetEnabled = false;
		SmoothFollowCs.mee.magnetIcon.transform.position = Vector3.zero;
	}
	int magnetPickups;
	private Vector3 playerRestore;
	private Vector3 playerRestore2;
	private int restoreIndex;
	void  OnCollisionEnter (Collision collision) 
	{
		// Touching Ground resets timeScale, ending a bounce slowdown early.
		if(collision.gameObject.tag == "Ground")
		{
			Time.timeScale = 1;
		}
			// The named water roads, ramp and ramp2 set the camera mode flags on
			// SmoothFollowCs.mee, and the ramps also record playerY.
			if(collision.gameObject.name == "waterroad" || collision.gameObject.name == "waterroad_small" || collision.gameObject.name == "waterroad_wood" || collision.gameObject.name == "waterroad4")
		{
			SmoothFollowCs.mee.runOnGround = true;
			SmoothFollowCs.mee.runOnballs = false;
		}
		if(collision.gameObject.name == "ramp")
		{
			SmoothFollowCs.mee.runOnGround = false;
			SmoothFollowCs.mee.runOnballs = false;
			playerY = myplayer.transform.position.y;
		}
		if(collision.gameObject.name == "ramp2")
		{
			SmoothFollowCs.mee.runOnGround = false;
			SmoothFollowCs.mee.runOnballs = true;
			playerY = myplayer.transform.position.y;
		}
	}	
	IEnumerator getCameraDown()
	{
		yield return new WaitForSeconds(1.5f);
		SmoothFollowCs.mee.runOnGround = true;
	}
	IEnumerator removeBooster()
	{
		// After 10 seconds this turns the booster off, restores gravity, leaves PlayerVelocity at
		// currentPlayerSpeed and switches the camera back one second later.
		yield return new WaitForSeconds(10f);
		PlayerVelocity = tempBoosterSpeed;
		boosterEnabled = false;
		rigidbody.useGravity = true;
		anim.SetBool("Fly",false);
		PlayerVelocity = currentPlayerSpeed;
		StartCoroutine(changeCamAngle("cam1"));
		
	}
	IEnumerator changeCamAngle(string str)
	{
		yield return new WaitForSeconds(1f);
		// Only cam1 and cam2 change runOnGround; any other string does nothing after the wait.
		if(str == "cam1")
		{
			SmoothFollowCs.mee.runOnGround = true;
		}
		else if(str == "cam2")
		{
			SmoothFollowCs.mee.runOnGround = false;
		}
	}
	
	public float playerY;
	private bool flip = false;
	public static bool caveEnter;
	float tempBoosterSpeed;
	/// <summary>
	/// boosterEnabled and magnetEnabled are static and are read by other code without an instance.
	/// </summary>
	public static bool boosterEnabled;
	float currentCoinsYPos;
	float currentPlayerSpeed;
	
	public static bool magnetEnabled;
}
