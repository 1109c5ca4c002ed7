/*
 * Runs an endless track by leapfrogging two segments: when the player nears the front one, the
 * back one jumps one segment length ahead of it. Start spawns the chosen character, puts it at the
 * start or restart point, and on the first launch with fresh prefs plays a tutorial of hint
 * animations chained through iTween callbacks. Update alternates the two moves, speeds the player
 * up at each, picks a new theme once per full cycle and re-lanes the first obstacle group.
 * powerUpCheck and its cooldown coroutine drop a power-up and a special candy at the theme's
 * spots, and restOfThemes switches one of eight objects on for the current theme.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoopTrackCs : MonoBehaviour {
    /// <summary>
    /// Static, so it keeps its value across scene reloads: only the first Start in a run of the app
    /// uses playerStartPos and may show the tutorial, and every later load uses playerPos2.
    /// </summary>
    public static bool isStart = true;
	public Transform Player;
	/// <summary>
	/// Set in Awake, so the instance exists before any Start runs.
	/// </summary>
	public static LoopTrackCs looptrackCs;
	public ParticleEmitter waterDrops;
	public GameObject dresspowerup;
	
	float limitToCreatTrack = 400;
	float trackLength = 1040;
	bool powerUpReady = true;
	float boosterplacedpos;
	public Transform playerPos2, playerStartPos;
	
	GameObject playerObj;
	string ChartoLoad = string.Empty;
	
	[Serializable]
	public class Tracks {
        public GameObject[] themes;
        public Transform[] boosterPlaces;
        public Transform[] PowerCandiePlaces;
    }
	
    public GUITexture help1, help2, help3;
    int h1Count = 0;

    bool secondSegmentMoved = false;
    bool firstSegmentDue = false;
    bool bool3 = false;
    
    /// <summary>
    /// tnum0 and tnum1 index this pair and never change, so element 1 is always moved first in a
    /// cycle and element 0 second.
    /// </summary>
    public GameObject[] TrackGroup2 = new GameObject[2];

    bool track3Bool = false;
    bool track4Bool = false;
    public Tracks track1, track2;
    /// <summary>
    /// RandNoRepeat keeps drawing until it gets a value not in this list.
    /// </summary>
    List<int> usedValues = new List<int>();

    int tnum0 = 0;
    int tnum1 = 1;
    int buildDistance = 100;

    public GameObject[] ObstacleSet;

    /// <summary>
    /// Lane x positions; Start sets them to 10, 0 and -10, and ResetObstacles moves each obstacle
    /// into one of them.
    /// </summary>
    public int[] coinPos;
    public GameObject[] coinSet;
    public GameObject magnet, Key, magicBox;
    public GameObject[] SpecialCandies;
    public GameObject CoinsDoubler;

    float Speed = 0.5f;
    int RandomPlace;

    /// <summary>
    /// Exclusive upper bound of the theme draw: 3 allows themes 0 to 2 until Update raises it to
    /// totalTracks once PlayerXpos passes 4000.
    /// </summary>
    int MaxRandomRange = 3;
    int MinRandomRange = 0;

    int RandomTrackChangeCount;

    int TempIncNumb = 0;
    int TempIncNumb2 = 0;
    int totalTracks = 4;
    public float PlayerXpos;
    int randomTheme;
    /// <summary>
    /// Starts at 0, the same theme Start places, so the first draw in Update already avoids
    /// repeating it.
    /// </summary>
    int lastTheme;

    GUIStyle myStyle = new GUIStyle();
    public GameObject booster_main;
	public static Transform Aj;
    public float lenght = 0;
    public float lenght2 = 0;
    public static GameObject boosterr;
    public GameObject bostertimerrr;
    bool once = true;
    // Use this for initialization
    void Awake()
    {
        looptrackCs= this;
    }
    /// <summary>
    /// The player must be spawned and assigned before anything uses Player, and once must be true
    /// when ResetObstacles runs, or the first obstacle layout is skipped.
    /// </summary>
    void Start()
    {
        powerUpReady = true;
        coinPos = new int[]{10,0,-10};
        // Hint sizes follow screen width; at 1260 pixels help1 is 300 by 420 and help2 and help3
        // are 420 by 300.
        help1.pixelInset = new Rect(0, 0, Screen.width / 4.2f, Screen.width / 3);
        help2.pixelInset = new Rect(0, 0, Screen.width / 3, Screen.width / 4.2f);
        help3.pixelInset = new Rect(0, 0, Screen.width / 3, Screen.width / 4.2f);

        // An empty or null selection falls back to the Player1 resource.
        ChartoLoad = characterSelTween.charSelected;
        if (ChartoLoad == null || ChartoLoad == string.Empty)
        {
            ChartoLoad = "Player1";
        }
        // Resources.Load needs a prefab under a Resources folder with exactly this name; the copy
        // is renamed because Instantiate adds a clone suffix.
        playerObj = Instantiate(Resources.Load(ChartoLoad)) as GameObject;
        Player = playerObj.transform;
        Player.gameObject.name = "Player";
		Aj = GameObject.Find("AJ").transform;
		print("Player"+Aj);
        

        bool3 = true;
        playerPos2 = GameObject.Find("PlayerPos2").transform;
        playerStartPos = GameObject.Find("PlayerStartPos").transform;

        // Set only when absent, so the saved "false" written after the tutorial survives later
        // launches.
        if (!PlayerPrefs.HasKey(GameEnums.IsAppStart))
        {
            PlayerPrefs.SetString(GameEnums.IsAppStart, "true");
        }

        if (isStart)
        {
            Player.position = playerStartPos.position;
            isStart = false;
            // The hint chain starts here only while the pref still reads "true", and the pref is
            // switched to "false" straight away, so the tutorial plays once per set of saved
            // prefs.
            if (PlayerPrefs.GetString(GameEnums.IsAppStart) == "true")
            {
                iTween.FadeTo(help1.gameObject, iTween.Hash("alpha", 1, "time", .5, "delay", .5, "easetype", "easeincubic"));
                iTween.MoveTo(help1.gameObject, iTween.Hash("y", .65, "time", .7, "delay", 1, "onComplete", "moveComplete", "onCompleteTarget", gameObject));
                PlayerPrefs.SetString(GameEnums.IsAppStart, "false");
            }
        }
        else
        {
            
            Player.position = playerPos2.position;
        }
        once = true;
        ResetObstacles(ObstacleSet[0]);
        // Random.Range with ints excludes the upper bound, so this is 3 or 4.
        RandomTrackChangeCount = UnityEngine.Random.Range(3, 5);
        randomTheme = 0;
        // The first theme sits on segment 0; Update later places track2's copy of the same theme
        // on segment 1.
        track1.themes[randomTheme].transform.position = TrackGroup2[tnum0].transform.position;
    }

   
    /// <summary>
    /// iTween calls these handlers by the names given in "onComplete", so renaming a method breaks
    /// the chain. This step snaps help1 back down and hides it, then hands on to moveComplete2.
    /// </summary>
    void moveComplete() {
        iTween.MoveTo(help1.gameObject, iTween.Hash("y", .5, "time", .1, "delay", 0, "onComplete", "moveComplete2", "onCompleteTarget", gameObject));
        iTween.FadeTo(help1.gameObject, iTween.Hash("alpha", 0, "time", 0, "delay", 0, "easetype", "easeincubic"));
    }
    /// <summary>
    /// Each callback pass bumps h1Count: counts 1 and 2 replay help1, 3 and 4 slide help2, 5 and 6
    /// slide help3, and at 7 no branch matches, which ends the chain. help1 thus plays three times
    /// and the other two twice each.
    /// </summary>
    void moveComplete2()
    {
        h1Count++;
        if (h1Count < 3)
        {
            iTween.FadeTo(help1.gameObject, iTween.Hash("alpha", 1, "time", 0, "delay", 0, "easetype", "easeincubic"));
            iTween.MoveTo(help1.gameObject, iTween.Hash("y", .65, "time", .7, "delay", 0, "onComplete", "moveComplete", "onCompleteTarget", gameObject));
        }
        else if (h1Count >= 3 && h1Count < 5)
        {
            iTween.FadeTo(help2.gameObject, iTween.Hash("alpha", 1, "time", .1, "delay",0, "easetype", "easeincubic"));
            iTween.MoveTo(help2.gameObject, iTween.Hash("x", 0, "time", 1, "delay",0, "onComplete", "moveComplete3", "onCompleteTarget", gameObject));
        }
        else if (h1Count >= 5 && h1Count < 7)
        {
            iTween.FadeTo(help3.gameObject, iTween.Hash("alpha", 1, "time", .1, "delay",0, "easetype", "easeincubic"));
            iTween.MoveTo(help3.gameObject, iTween.Hash("x", .6, "time", 1, "delay",0, "onComplete", "moveComplete4", "onCompleteTarget", gameObject));
        }
    }
    /// <summary>
    /// Hides help2 and moves it back so its next slide starts from x 0.2, then returns to
    /// moveComplete2.
    /// </summary>
    void moveComplete3()
    {
        iTween.FadeTo(help2.gameObject, iTween.Hash("alpha", 0, "time", 0, "delay",0, "easetype", "easeincubic"));
        iTween.MoveTo(help2.gameObject, iTween.Hash("x", 0.2, "time", .1, "delay", 0, "onComplete", "moveComplete2", "onCompleteTarget", gameObject));
    }
    /// <summary>
    /// Same reset for help3, returning it to x 0.5 before moveComplete2 decides what follows.
    /// </summary>
    void moveComplete4()
    {
        iTween.FadeTo(help3.gameObject, iTween.Hash("alpha", 0, "time", 0, "delay", 0, "easetype", "easeincubic"));
        iTween.MoveTo(help3.gameObject, iTween.Hash("x", .5, "time", .1, "delay", 0, "onComplete", "moveComplete2", "onCompleteTarget", gameObject));
    }
    /// <summary>
    /// Returns a value in [num1, num2), upper bound excluded. If usedValues held every value in
    /// that range, the loop would never end.
    /// </summary>
    int RandNoRepeat(int num1, int num2)
    {
        int num = UnityEngine.Random.Range(num1, num2);
        while (usedValues.Contains(num))
        {
            num = UnityEngine.Random.Range(num1, num2);
        }
        return num;
    }

    /// <summary>
    /// Both blocks are tested every frame, but the flags let only one of them fire at a time, and
    /// the first can fire again only after the second has cleared secondSegmentMoved.
    /// </summary>
    void Update()
    {

        // The 450 offset makes each move trigger 50 units past the front segment's z rather than
        // 400 before it: PlayerXpos >= z - 400 means Player.z >= z + 50.
        PlayerXpos = Player.position.z - 450;

        if (!secondSegmentMoved)
        {
            // First half of the leapfrog: once the player is within 400 (limitToCreatTrack) of the
            // front segment, the back one jumps 1040 (trackLength) ahead of it. With the front at z
            // 2000, the back moves to 3040 when the player's z reaches 2050.
            if (PlayerXpos >= TrackGroup2[tnum0].transform.position.z - limitToCreatTrack)
            {
                TrackGroup2[tnum1].transform.position = new Vector3(TrackGroup2[tnum0].transform.position.x, TrackGroup2[tnum0].transform.position.y, TrackGroup2[tnum0].transform.position.z + trackLength);
                // secondSegmentMoved and firstSegmentDue alternate so that each segment is moved exactly
                // once per cycle; clearing secondSegmentMoved too early would move the same segment again
                // on every frame.
                secondSegmentMoved = true;
                firstSegmentDue = true;
                once = true;
                // Each segment move adds 1.5 to velocity and 0.015 to animation speed, so one full
                // cycle adds 3 and 0.03.
                if (PlyerMStright.playerStraight)
                {
                    PlyerMStright.playerStraight.PlayerVelocity += 1.5f;
                    PlyerMStright.playerStraight.anim.speed = PlyerMStright.playerStraight.anim.speed + 0.015f;
                }
                TempIncNumb2++;
                // PlayerXpos above 4000 means the player's z is above 4450; from then on the theme
                // draw can also return theme 3.
                if (PlayerXpos > 4000 && MaxRandomRange < totalTracks)
                {
                   
                    MaxRandomRange = totalTracks;
                }
                // randomTheme still holds the value drawn in the previous second step, so both
                // segments of a cycle show the same theme index. Only that theme's object is
                // moved; the others stay where they were.
                track2.themes[randomTheme].transform.position = TrackGroup2[tnum1].transform.position;
                TempIncNumb = 0;

            }
        }

        // Runs once the back segment is ahead: when the player nears it, segment 0 jumps 1040 past
        // it, and the flags reset so the first block can fire again.
        if (firstSegmentDue)
        {
            if (PlayerXpos >= TrackGroup2[tnum1].transform.position.z - limitToCreatTrack)
            {
                TrackGroup2[tnum0].transform.position = new Vector3(TrackGroup2[tnum1].transform.position.x, TrackGroup2[tnum1].transform.position.y, TrackGroup2[tnum1].transform.position.z + trackLength);
                firstSegmentDue = false;
                secondSegmentMoved = false;
                // once was set just before, so the obstacle group is re-laned exactly once per
                // full cycle.
                ResetObstacles(ObstacleSet[0]);
                once = true;
                PlyerMStright.playerStraight.PlayerVelocity += 1.5f;
                PlyerMStright.playerStraight.anim.speed = PlyerMStright.playerStraight.anim.speed + 0.015f;
                TempIncNumb++;
                // With MaxRandomRange at 3 this draws 0, 1 or 2. With lastTheme 2 and a draw of 2,
                // the bump gives 3, which passes the test below because totalTracks - 1 is 3, so
                // theme 3 can appear before the 4000 mark.
                randomTheme = UnityEngine.Random.Range(MinRandomRange, MaxRandomRange);
                print("randomTheme1.." + randomTheme);
                // Repeating the last theme bumps it up by one; with lastTheme equal to 3 and
                // MaxRandomRange at 4 that gives 4, which the test below brings back in range.
                if (randomTheme == lastTheme)
                {
                    randomTheme++;
                }
                if (randomTheme >totalTracks-1)
                {
                    // An index past the last theme steps back by two rather than wrapping.
                    randomTheme=randomTheme-2;
                }
                lastTheme = randomTheme;
                // This theme goes onto segment 0 now and onto segment 1 at the next first step.
                track1.themes[randomTheme].transform.position = TrackGroup2[tnum0].transform.position;
                TempIncNumb2 = 0;
            }
        }

      

    }



    /// <summary>
    /// Places one of four power-ups plus a random special candy at the current theme's booster
    /// spot, on one of the two segments. powerUpReady acts as a cooldown that callbackmagnet
    /// clears after 5 seconds.
    /// </summary>
    void powerUpCheck()
    {
        if (powerUpReady)
        {
            print("magnet :: "+randomTheme);
            
            print("track2 " + track2.boosterPlaces[randomTheme]);
            print("track1 " + track1.boosterPlaces[randomTheme]);
            
           
            // Each distance is half the z gap between the spot and the player, so the > 150 tests
            // below need the spot to be more than 300 ahead: a spot at z 1500 with the player at
            // 1100 gives 200 and passes.
            float TempDist1 = (track2.boosterPlaces[randomTheme].position.z - Player.position.z)/2;
            float TempDist2 = (track1.boosterPlaces[randomTheme].position.z - Player.position.z)/2;
            
            float[] distances = { TempDist1, TempDist2 };
            Vector3[] magnetPositions = { track2.boosterPlaces[randomTheme].position, track1.boosterPlaces[randomTheme].position };
            Vector3[] CandiesPositions = { track2.PowerCandiePlaces[randomTheme].position, track1.PowerCandiePlaces[randomTheme].position};
            // 0 picks track2's spots and 1 picks track1's; distances, magnetPositions and
            // CandiesPositions share this order.
            int TrackPosition=UnityEngine.Random.Range(0,2);

            int randomCandy=UnityEngine.Random.Range(0,4);
            // Draws 0 to 13, so SpecialCandies needs at least 14 entries.
            int randomSpecialCandy = UnityEngine.Random.Range(0, 14);

            
            // Cases 0 to 3 place the magnet, key, magic box or coin doubler. If the chosen spot is
            // too close, nothing is placed and powerUpReady stays true, so the next call draws
            // again.
            switch(randomCandy)
            {
		case 0:
		print ("magnet");
		// Testing powerUpReady again inside the case is redundant, since the outer if already holds
		// it, but it stops a second placement if the case bodies are ever merged.
		if (distances[TrackPosition] > 150 && powerUpReady)
		{
		    powerUpReady = false;
		    magnet.transform.position = magnetPositions[TrackPosition];

		    SpecialCandies[randomSpecialCandy].transform.position = CandiesPositions[TrackPosition];

		    // Started by name, which is why the coroutine is found by its string.
		    StartCoroutine("callbackmagnet");
		}
                break;
		 case 1:
                print("keys");
                if (distances[TrackPosition] > 150 && powerUpReady)
                {
                    powerUpReady = false;
                    Key.transform.position = magnetPositions[TrackPosition];

                    SpecialCandies[randomSpecialCandy].transform.position = CandiesPositions[TrackPosition];
				
                    StartCoroutine("callbackmagnet");
                }
                break;
		case 2:
                print(" ***MagicBox ");
                if (distances[TrackPosition] > 150 && powerUpReady)
                {
                    powerUpReady = false;
                    magicBox.transform.position = magnetPositions[TrackPosition];

                    SpecialCandies[randomSpecialCandy].transform.position = CandiesPositions[TrackPosition];
                    StartCoroutine("callbackmagnet");
                }
                break;
			case 3:
                print("***CoinsDouble ");
                if (distances[TrackPosition] > 150 && powerUpReady)
                {
                    powerUpReady = false;
                   CoinsDoubler.transform.position = magnetPositions[TrackPosition];

                    SpecialCandies[randomSpecialCandy].transform.position = CandiesPositions[TrackPosition];
                   
                    StartCoroutine("callbackmagnet");
                }
                break;

            }

        }
        
    }

    /// <summary>
    /// Same cooldown as callbackmagnet but 100 seconds long; it only runs if something starts it by
    /// name.
    /// </summary>
    IEnumerator callbackKey()
    {
        yield return new WaitForSeconds(100);
        powerUpReady = true;
    }
    IEnumerator callbackmagnet()
    {
        yield return new WaitForSeconds(5);
        powerUpReady = true;
    }
    /// <summary>
    /// Turns on gm[randomTheme] and turns off the rest of gm[0] to gm[7], so gm needs at least
    /// eight entries. The activeInHierarchy tests skip SetActive on objects already in the wanted
    /// state. A randomTheme outside 0 to 7 matches no case and changes nothing.
    /// </summary>
    void restOfThemes(GameObject[] gm)
    {
        switch (randomTheme)
        {
            case 0:
                if (!gm[0].activeInHierarchy)
                {
                    gm[0].SetActive(true);
                }
                if (gm[1].activeInHierarchy)
                {
                    gm[1].SetActive(false);
                }
                if (gm[2].activeInHierarchy)
                {
                    gm[2].SetActive(false);
                }
                if (gm[3].activeInHierarchy)
                {
                    gm[3].SetActive(false);
                }
                if (gm[4].activeInHierarchy)
                {
                    gm[4].SetActive(false);
                }
                if (gm[5].activeInHierarchy)
                {
                    gm[5].SetActive(false);
                }
                if (gm[6].activeInHierarchy)
                {
                    gm[6].SetActive(false);
                }
                if (gm[7].activeInHierarchy)
                {
                    gm[7].SetActive(false);
                }
                break;
            case 1:
                if (gm[0].activeInHierarchy)
                {
                    gm[0].SetActive(false);
                }
                if (!gm[1].activeInHierarchy)
                {
                    gm[1].SetActive(true);
                }
                if (gm[2].activeInHierarchy)
                {
                    gm[2].SetActive(false);
                }
                if (gm[3].activeInHierarchy)
                {
                    gm[3].SetActive(false);
                }
                if (gm[4].activeInHierarchy)
                {
                    gm[4].SetActive(false);
                }
                if (gm[5].activeInHierarchy)
                {
                    gm[5].SetActive(false);
                }
                if (gm[6].activeInHierarchy)
                {
                    gm[6].SetActive(false);
                }
                if (gm[7].activeInHierarchy)
                {
                    gm[7].SetActive(false);
                }
                break;
            case 2:
                if (gm[0].activeInHierarchy)
                {
                    gm[0].SetActive(false);
                }
                if (gm[1].activeInHierarchy)
                {
                    gm[1].SetActive(false);
                }
                if (!gm[2].activeInHierarchy)
                {
                    gm[2].SetActive(true);
                }
                if (gm[3].activeInHierarchy)
                {
                    gm[3].SetActive(false);
                }
                if (gm[4].activeInHierarchy)
                {
                    gm[4].SetActive(false);
                }
                if (gm[5].activeInHierarchy)
                {
                    gm[5].SetActive(false);
                }
                if (gm[6].activeInHierarchy)
                {
                    gm[6].SetActive(false);
                }
                if (gm[7].activeInHierarchy)
                {
                    gm[7].SetActive(false);
                }
                break;
            case 3:
                if (gm[0].activeInHierarchy)
                {
                    gm[0].SetActive(false);
                }
                if (gm[1].activeInHierarchy)
                {
                    gm[1].SetActive(false);
                }
                if (gm[2].activeInHierarchy)
                {
                    gm[2].SetActive(false);
                }
                if (!gm[3].activeInHierarchy)
                {
                    gm[3].SetActive(true);
                }
                if (gm[4].activeInHierarchy)
                {
                    gm[4].SetActive(false);
                }
                if (gm[5].activeInHierarchy)
                {
                    gm[5].SetActive(false);
                }
                if (gm[6].activeInHierarchy)
                {
                    gm[6].SetActive(false);
                }
                if (gm[7].activeInHierarchy)
                {
                    gm[7].SetActive(false);
                }
                break;
            case 4:
                if (gm[0].activeInHierarchy)
                {
                    gm[0].SetActive(false);
                }
                if (gm[1].activeInHierarchy)
                {
                    gm[1].SetActive(false);
                }
                if (gm[2].activeInHierarchy)
                {
                    gm[2].SetActive(false);
                }
                if (gm[3].activeInHierarchy)
                {
                    gm[3].SetActive(false);
                }
                if (!gm[4].activeInHierarchy)
                {
                    gm[4].SetActive(true);
                }
                if (gm[5].activeInHierarchy)
                {
                    gm[5].SetActive(false);
                }
                if (gm[6].activeInHierarchy)
                {
                    gm[6].SetActive(false);
                }
                if (gm[7].activeInHierarchy)
                {
                    gm[7].SetActive(false);
                }
                break;
            case 5:
                if (gm[0].activeInHierarchy)
                {
                    gm[0].SetActive(false);
                }
                if (gm[1].activeInHierarchy)
                {
                    gm[1].SetActive(false);
                }
                if (gm[2].activeInHierarchy)
                {
                    gm[2].SetActive(false);
                }
                if (gm[3].activeInHierarchy)
                {
                    gm[3].SetActive(false);
                }
                if (gm[4].activeInHierarchy)
                {
                    gm[4].SetActive(false);
                }
                if (!gm[5].activeInHierarchy)
                {
                    gm[5].SetActive(true);
                }
                if (gm[6].activeInHierarchy)
                {
                    gm[6].SetActive(false);
                }
                if (gm[7].activeInHierarchy)
                {
                    gm[7].SetActive(false);
                }
                break;
            case 6:
                if (gm[0].activeInHierarchy)
                {
                    gm[0].SetActive(false);
                }
                if (gm[1].activeInHierarchy)
                {
                    gm[1].SetActive(false);
                }
                if (gm[2].activeInHierarchy)
                {
                    gm[2].SetActive(false);
                }
                if (gm[3].activeInHierarchy)
                {
                    gm[3].SetActive(false);
                }
                if (gm[4].activeInHierarchy)
                {
                    gm[4].SetActive(false);
                }
                if (gm[5].activeInHierarchy)
                {
                    gm[5].SetActive(false);
                }
                if (!gm[6].activeInHierarchy)
                {
                    gm[6].SetActive(true);
                }
                if (gm[7].activeInHierarchy)
                {
                    gm[7].SetActive(false);
                }
                break;
            case 7:
                if (gm[0].activeInHierarchy)
                {
                    gm[0].SetActive(false);
                }
                if (gm[1].activeInHierarchy)
                {
                    gm[1].SetActive(false);
                }
                if (gm[2].activeInHierarchy)
                {
                    gm[2].SetActive(false);
                }
                if (gm[3].activeInHierarchy)
                {
                    gm[3].SetActive(false);
                }
                if (gm[4].activeInHierarchy)
                {
                    gm[4].SetActive(false);
                }
                if (gm[5].activeInHierarchy)
                {
                    gm[5].SetActive(false);
                }
                if (gm[6].activeInHierarchy)
                {
                    gm[6].SetActive(false);
                }
                if (!gm[7].activeInHierarchy)
                {
                    gm[7].SetActive(true);
                }
                break;

        }

    }
    void DisableAlltrcks()
    {

    }


    /// <summary>
    /// Guarded by once, which it clears itself, so repeated calls do nothing until Start or Update
    /// sets once again.
    /// </summary>
    void ResetObstacles(GameObject obsGroup)
    {
        if (once)
        {
            for (int i = 0; i < obsGroup.transform.GetChildCount(); i++)
            {
                // Index 0 to 2 into coinPos, chosen separately for each child, so two obstacles
                // may share a lane.
                RandomPlace = UnityEngine.Random.Range(0, 3);
                int x= RandNoRepeat(0, obsGroup.transform.GetChildCount());
                float move = UnityEngine.Random.Range(obsGroup.transform.GetChild(i).position.z + 100f, obsGroup.transform.GetChild(i).position.z + 200f);
                // Only x changes, to 10, 0 or -10; y and z stay as they were.
                obsGroup.transform.GetChild(i).position = new Vector3(coinPos[RandomPlace], obsGroup.transform.GetChild(i).position.y, obsGroup.transform.GetChild(i).position.z);
            }
        }
        once = false;
    }
}
