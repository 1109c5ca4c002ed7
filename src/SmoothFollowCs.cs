/*
 * Drives the follow camera and the distance display. Start stores the instance in mee, which
 * PlyerMStright uses to set runOnGround and runOnballs, and it places the camera at a starting z.
 * While the run goes on, Update picks up the runner as its target, eases toward an offset in the
 * runner's local space, adjusts the height for ground, cave or air, and shows the distance. Once
 * StopRun is set, it saves a better distance as the best and drops the camera a single time.
 */
using UnityEngine;

public class SmoothFollowCs : MonoBehaviour 
{
	
	public Transform target;
	public float distance = 14.43f;
	public float height = -4.3f;
	public GUIText _distance;
	public GameObject magnetIcon;
	public float damping = 7;
	public bool smoothRotation = true;
	public float rotationDamping = 7.0f;
	public float smooth1 = 6.0f;
	public GameObject PoweUp;
	Transform wantedRot;
	Quaternion wantedRot2;
	public GUIText BoosterTimer;
	public Transform[] coinPathPoints;
	bool failed;
	public int distanceTraveled;
	float startPoint;
	GameObject gm;
	static int firstPoint;
	public bool runOnGround;
	public bool runOnballs;
	public bool onTop;
	
	public static SmoothFollowCs mee = null;
	
	Vector3 requiredPos;
	bool airHeightLatched;
	float airHeight;
	public Transform rightRot;
	public Transform leftRot;
	public Transform midRot;
	
	public ParticleEmitter coinBoxEffect;
	public ParticleEmitter DressChangeeffect;
	public GameObject DressChangeeffect2;
	public GameObject keyparticles;
	public GameObject Magnetparticles;
	
	string dateStr;
	string[] result;
	int lastDate;
	int BestDistance;
	
	void Start()
	{
		if(PlyerMStright.playerStraight)
		{
		PlyerMStright.playerStraight.StopRun = false;
	}
		mee = this;
		runOnGround = true;
		_distance.fontSize = Screen.width/18;
		// firstPoint is static, so it persists across scene loads: the first Start uses
		// playerStartPos and every later one uses playerPos2.
		firstPoint++;
		if(firstPoint == 1)
		{
		startPoint = LoopTrackCs.looptrackCs.playerStartPos.position.z;
		}
		else
		{
			startPoint  = LoopTrackCs.looptrackCs.playerPos2.position.z;
		}
		transform.position =  new Vector3(transform.position.x,transform.position.y,startPoint);
		wantedRot = midRot;
		transform.rotation = Quaternion.Euler(0,-90,0);
	
		BribeviaAdsManager.Instance.ShowAd(GameState.InPlay);
		
	}
 
	void backcam()
	{
		PlyerMStright.caveEnter = false;
	}
	float PlyerX;
	float Tilt;
	
	void Update () {  
		Tilt=Input.acceleration.x;
		
		
		if(!target && PlyerMStright.playerStraight)
			target = PlyerMStright.playerStraight.myplayer.transform;
		
		
		
		
		if(target && PlyerMStright.playerStraight)
		{
		
			
			
			if(!PlyerMStright.playerStraight.StopRun)
				{
			// TransformPoint maps the local offset (3, 2, 2.5) through the target's position,
			// rotation and scale, so the goal turns with the runner.
			Vector3 wantedPos = target.TransformPoint(3,2, 2.5f);
			transform.position = Vector3.Lerp(transform.position,wantedPos,Time.deltaTime*damping);
				
				if(PlyerMStright.playerStraight.isGround)
				{
					// Clearing the latch lets the next airborne frame record a fresh height.
					airHeightLatched = false;
					if(!PlyerMStright.caveEnter){
						// On ground the camera eases toward a lower offset; inside a cave it drops
						// further and cave mode clears 3.4 seconds after the first such frame.
						requiredPos = Vector3.Lerp(transform.position,new Vector3(transform.position.x + 4,transform.position.y - 2.5f,wantedPos.z+2 ),Time.deltaTime*damping*4);
					}
					 else{
						requiredPos = Vector3.Lerp(transform.position,new Vector3(transform.position.x,transform.position.y - 5,wantedPos.z + 2),Time.deltaTime*damping*4);
						if(!IsInvoking("backcam")) Invoke("backcam",3.4f);
						}
				}
				else{
					// The air height is captured once per jump, half a unit below the camera at
					// take-off, so the camera holds that level instead of following the arc.
					if(!airHeightLatched)
						{
							airHeight = transform.position.y - 0.5f;
							airHeightLatched = true;
						}
					 requiredPos = Vector3.Lerp(transform.position,new Vector3(transform.position.x + 3.5f,airHeight,wantedPos.z+2 ),Time.deltaTime*damping*4);
				}
				
				
				// This replaces the position from the first Lerp, so each frame applies two easing
				// steps in turn.
				transform.position = (requiredPos);
			
			if(Input.GetKeyDown(KeyCode.A))
			{
				wantedRot = leftRot;
				wantedRot2 = transform.rotation * Quaternion.Euler(0,10,0);
				PlyerX = -1;
			}
			if(Input.GetKeyDown(KeyCode.D))
			{
				wantedRot = rightRot;
				wantedRot2 = transform.rotation * Quaternion.Euler(0,-10,0);
				PlyerX =1;
			}
			
			if(firstPoint ==1)
			{
				// Example: with startPoint 900 and the camera at z 1200, the result is round(900 -
				// 820 + 120) = 200.
				distanceTraveled = Mathf.RoundToInt(startPoint - 820 + transform.position.z/10);
			}
			else
			{
				distanceTraveled = Mathf.RoundToInt(startPoint - 1550 + transform.position.z/10);
			}
			_distance.text = distanceTraveled.ToString(); 	
		}
		else
		{
			// distanceFun runs on every stopped frame, while the failed flag limits the camera
			// drop to once.
			distanceFun();
			if(!failed)
			{
				if(runOnGround)
				{
					transform.position = new Vector3(transform.position.x,8,transform.position.z -10);
				}
				failed = true;
			}
		}
		}
	}
	
	void   distanceFun () 
	{
		// Only a strictly greater distance replaces the stored best, so a tie keeps the earlier
		// record.
		if(distanceTraveled >  PlayerPrefs.GetInt(GameEnums.Distance))
		{
			PlayerPrefs.SetInt(GameEnums.Distance,distanceTraveled);
	    }
	}
	void SmoothLookAt()
	{
		
		Vector3 relativePos= (target.position -transform.position);
		Quaternion rotation = Quaternion.LookRotation(relativePos, Vector3.up); 
		transform.rotation = Quaternion.Lerp(transform.rotation, rotation, smooth1*Time.deltaTime); 
	}
}
