// The scenes, built in code in place of the engine's scene files: the objects that each scene's
// scripts look up or have assigned, with blank placeholders for art. A GUI object's position is in
// viewport units (0..1 across the screen), as in the engine; 3D buttons sit in front of the main camera.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Fills Engine.Scenes, the name-to-builder table that Application.LoadLevel looks up, and
	/// registers the objects and textures that scripts fetch through Resources; Host.Main calls it
	/// once, before it reads any script.
	/// </summary>
	public static void Register()
	{
		Engine.Scenes["Menu"] = Menu;
		// A lone object with the Loading script, whose Start loads the scene named by
		// Loading.levelName, so a caller must set that name before loading this scene.
		Engine.Scenes["LoadingScene"] = () => Obj("Loading").AddComponent<Loading>();
		Engine.Scenes["characterSelection"] = CharacterSelection;
		Engine.Scenes["StorePage"] = StorePage;
		Engine.Scenes["Game"] = Game;
		Engine.Scenes["TryAgain"] = TryAgain;
		Engine.Scenes["CameraMenu"] = CameraMenu;
		Engine.Scenes["Settings"] = Settings;
		Engine.Scenes["Showcase"] = Showcase;
		// Blank 1x1 textures, each registered under its own name, which is also the name the
		// texture carries.
		foreach (string texture in new[] { "StopBT", "GoBT", "PlayButton", "BuyButton" }) Resources.Register(texture, Blank(texture));
		// Seven runner prefabs, Player1 to Player7, one for each of the seven characters that
		// CharacterSelection lays out.
		for (int i = 1; i <= 7; i++) Resources.Register("Player" + i, Runner("Player" + i));
		// The coin effect prefab is an object holding only a ParticleSystem.
		Resources.Register("coineffect", Obj("coineffect").AddComponent<ParticleSystem>().gameObject);
	}

	/// <summary>The one helper: a named object at a local position, with an optional parent and tag.</summary>
	static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		// worldPositionStays is false, so the position set next is relative to the parent; the
		// Continuepopup children in Game depend on this.
		if (parent != null) go.transform.SetParent(parent.transform, false);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GUITexture Gui(string name, float x, float y, float width = 200, float height = 100, GameObject parent = null)
	{
		GameObject go = Obj(name, x, y, 0, parent);
		// With localScale zero, the GUITexture's size comes from pixelInset alone, so each button
		// is a fixed width by height pixel rect with its lower-left corner at viewport (x, y); on
		// a 1280x720 screen, playBtn at (0.42, 0.62) covers x 537.6..737.6 and y 446.4..546.4.
		go.transform.localScale = Vector3.zero;
		GUITexture g = go.AddComponent<GUITexture>();
		g.pixelInset = new Rect(0, 0, width, height);
		// Each button gets a blank texture named after its object, so Host.Show reports which
		// texture it holds.
		g.texture = Blank(name);
		return g;
	}

	static GUIText Text(string name, float x, float y, GameObject parent = null) => Obj(name, x, y, 0, parent).AddComponent<GUIText>();
	static Texture2D Blank(string name) => new Texture2D(1, 1) { name = name };
	static AudioClip Clip(string name) => new AudioClip { name = name };

	/// <summary>
	/// Adds a box collider (2x2x2 and solid unless told otherwise) so rays and contacts can find
	/// the object, and returns that same object so a caller can chain AddComponent; pickups and
	/// zones pass trigger true.
	/// </summary>
	static GameObject Box(GameObject go, float x = 2, float y = 2, float z = 2, bool trigger = false)
	{
		BoxCollider c = go.AddComponent<BoxCollider>();
		c.size = new Vector3(x, y, z);
		c.isTrigger = trigger;
		return go;
	}

	/// <summary>
	/// Tagged MainCamera, the tag Camera.main looks for, and placed at z -10 so that objects at z 0
	/// lie ten units ahead of it.
	/// </summary>
	static Camera MainCamera(float x = 0, float y = 0, float z = -10) => Obj("Main Camera", x, y, z, tag: "MainCamera").AddComponent<Camera>();

	/// <summary>A runner prefab: the body and its scripts at the root, the collider AJ, a blank model and the side camera.</summary>
	static GameObject Runner(string name)
	{
		GameObject root = Obj(name, tag: "Player");
		root.AddComponent<Rigidbody>().mass = 50;
		root.AddComponent<AudioSource>();
		PlyerMStright runner = root.AddComponent<PlyerMStright>();
		// myplayer, anim and the side camera's targets point inside this hierarchy, so
		// Engine.Clone remaps them and each instantiated runner refers to its own parts, while the
		// audio clips stay shared by all copies.
		runner.myplayer = root;
		runner.anim = root.AddComponent<Animator>();
		runner.PlayerVelocity = 60;
		runner.fallClip = Clip("fall");
		runner.HurtSound = Clip("hurt");
		runner.coinClip = Clip("coin");
		runner.jumpClip = Clip("jump");
		runner.slideClip = Clip("slide");
		runner.magnetClip = Clip("magnet");
		// AJ is a solid 2x2x2 collider on a child at the root's position, not on the root that
		// carries the Rigidbody.
		Box(Obj("AJ", parent: root));
		Obj(name + "Model", parent: root);
		// The side camera is a child at local (25, 2, 5), so it keeps that offset from the runner
		// as the runner moves.
		GameObject side = Obj("SideCamera", 25, 2, 5, root);
		side.AddComponent<Camera>();
		side.AddComponent<SmoothFollow>().target = root.transform;
		side.AddComponent<PlayerCamera>().target = root.transform;
		return root;
	}

	static void Menu()
	{
		MainCamera();
		GameObject menu = Obj("MenuPage");
		menu.AddComponent<AudioSource>().clip = Clip("menu music");
		MenuPage page = menu.AddComponent<MenuPage>();
		page.title = Obj("title", 0, 25, 5);
		page.title.AddComponent<Renderer>();
		page.Player = Obj("MenuChar", 0, -3, 20);
		page.Settings = Gui("Settings", 0.02f, 0.75f);
		// SettingsPop starts at viewport y -0.3, and audioBtn and MgBtn at x -0.2, all outside
		// 0..1 and so off screen until something moves them.
		page.SettingsPop = Gui("SettingsPop", 0.08f, -0.3f);
		page.audioBtn = Gui("audioBtn", -0.2f, 0.45f);
		page.MgBtn = Gui("MgBtn", -0.2f, 0.3f);
		page.Lboard = Gui("Lboard", 0.85f, 0.05f);
		page.Achievments = Gui("Achievments", 0.72f, 0.05f);
		page.playBtn = Gui("playBtn", 0.42f, 0.62f);
		page.Store = Gui("Store", 0.85f, 0.75f);
		page.Mg = Gui("Mg", 0.3f, 0.05f);
		page.Gplus = Gui("Gplus", 0.55f, 0.05f);
		page.FBShare = Gui("FBShare", 0.02f, 0.05f);
		// A 3D play button: a 2x2x2 box at the origin, ten units ahead of the camera, carrying
		// only its collider.
		Box(Obj("PlayButton"));
	}

	static void CameraMenu()
	{
		// The camera sits far from the origin at (0, 60, 1300); MenuChar at (150, 0, 1440) is
		// placed relative to it.
		GameObject cam = Obj("Main Camera", 0, 60, 1300, tag: "MainCamera");
		cam.AddComponent<Camera>();
		Animation pose = Obj("MenuChar", 150, 0, 1440).AddComponent<Animation>();
		pose.AddClip(new AnimationClip(), "Playing");
		pose.AddClip(new AnimationClip(), "see");
		cam.AddComponent<Menu>().MenuChar = pose.transform;
		// The bottom-row buttons start at viewport y -1, and the right-side ones at x 1.2 or 1.5,
		// all off screen.
		Gui("PlayBT", 0.4f, -1);
		Gui("MoreBT", 0.6f, -1);
		Gui("SettingBT", 0.2f, -1);
		Gui("StoreBT", 1.2f, 0.81f);
		Gui("achivementbtn", 1.5f, 0.45f);
		Gui("leadboardbtn", 1.5f, 0.25f);
		Gui("Home", 0.1f, -1);
		Gui("SoundN", 0.8f, -1);
		Text("bestTxt", 0.45f, 0.9f);
	}

	static void CharacterSelection()
	{
		MainCamera();
		characterSelTween picker = Obj("Selector", 0, 0, -3).AddComponent<characterSelTween>();
		picker.CharGroup = Obj("CharGroup");
		picker.place = new Transform[7];
		picker.MainChars = new GameObject[7];
		picker.priceArray = new GameObject[7];
		picker.titleArray = new GameObject[7];
		// Price of character i+1: Ch1 costs 0, so the first character is free, and Ch7 costs
		// 300000.
		int[] prices = { 0, 10000, 25000, 50000, 100000, 200000, 300000 };
		for (int i = 0; i < 7; i++)
		{
			// Seven boxes spaced 3 apart under CharGroup, from x -9 for Ch1 to 9 for Ch7; each
			// one's transform is also stored as its place.
			picker.MainChars[i] = Box(Obj("Ch" + (i + 1), -9 + 3 * i, 1, 0, picker.CharGroup));
			picker.place[i] = picker.MainChars[i].transform;
			GUIText price = Text("price" + (i + 1), 0.45f, 0.25f);
			price.text = prices[i].ToString();
			// Only the first price and title start active, so at first only Ch1's labels show.
			price.gameObject.SetActive(i == 0);
			picker.priceArray[i] = price.gameObject;
			GUIText title = Text("title" + (i + 1), 0.45f, 0.85f);
			title.text = "Player" + (i + 1);
			title.gameObject.SetActive(i == 0);
			picker.titleArray[i] = title.gameObject;
		}
		// Nxt and Prev sit at x 8 and -8 on y -4 with playOrBuys between them, the last given a
		// Renderer so Show can report its texture.
		Box(Obj("Nxt", 8, -4));
		Box(Obj("Prev", -8, -4));
		Box(Obj("playOrBuys", 0, -4)).AddComponent<Renderer>();
		Box(Obj("StoreButton", 8, 4));
		Text("TotalCoins", 0.8f, 0.95f);
		picker.home = Gui("home", 0.02f, 0.85f);
		// bggg has a zero-size pixelInset, so its screen rect has no area.
		picker.bggg = Gui("bggg", 0, 0, 0, 0);
	}

	static void StorePage()
	{
		MainCamera();
		Obj("Store").AddComponent<Store>();
		// Buy1 starts below the screen at y -0.5 and Homebt above it at y 1.2, both 256x128
		// pixels.
		Gui("Buy1", 0.44f, -0.5f, 256, 128);
		Gui("Homebt", 0.75f, 1.2f, 256, 128);
	}

	static void Settings()
	{
		MainCamera();
		Obj("settings").AddComponent<settings>();
		Gui("mute", 0.42f, 0.6f);
		// Home and Mg in this scene are 3D boxes four units either side of the origin, not GUI
		// textures as in the other scenes.
		Box(Obj("Home", -4, -2));
		Box(Obj("Mg", 4, -2));
	}

	static void TryAgain()
	{
		MainCamera();
		Animation pose = Obj("Char", 0, -2, 5).AddComponent<Animation>();
		pose.AddClip(new AnimationClip(), "Watching");
		TryAgain screen = Obj("TryAgain").AddComponent<TryAgain>();
		screen.Char = pose.transform;
		// A blank font, named so it can be told apart, for the script's _font field.
		screen._font = new Font { name = "blank" };
		// Play, Mg and Home start below the screen at y -0.5, and Ach and Lb to its right at x
		// 1.2.
		Gui("Play", 0.47f, -0.5f);
		Gui("Mg", 0.65f, -0.5f);
		Gui("Home", 0.34f, -0.5f);
		Gui("Ach", 1.2f, 0.395f);
		Gui("Lb", 1.2f, 0.553f);
		Text("bestTxt", 0.3f, 0.8f);
		Text("Coins", 0.3f, 0.7f);
		Text("distanceTxt", 0.3f, 0.6f);
	}

	/// <summary>
	/// The run: the track starts at z 700 and the runner at PlayerStartPos (z 745) on the first run of a session,
	/// at PlayerPos2 (z 1409) after that. Pickups lie ahead in the middle lane, the rope in the left lane and the
	/// slide obstacle and ramps in the right one; the three obstacles from z 1300 get random lanes.
	/// </summary>
	static void Game()
	{
		GameObject cam = Obj("Main Camera", 7, 3, 745, tag: "MainCamera");
		cam.AddComponent<Camera>();
		SmoothFollowCs chase = cam.AddComponent<SmoothFollowCs>();
		chase._distance = Text("distance", 0.45f, 0.92f);
		chase.magnetIcon = Obj("magnetIcon");
		Gui("StartEffect", 0, 0, 0, 0);
		Obj("Gui_PlayArea").AddComponent<Gui_PlayArea>();
		LoopTrackCs track = Obj("LoopTrack").AddComponent<LoopTrackCs>();
		track.playerStartPos = Obj("PlayerStartPos", 0, 1, 745).transform;
		track.playerPos2 = Obj("PlayerPos2", 0, 1, 1409).transform;
		track.help1 = Gui("help1", 0.35f, 0.5f);
		track.help2 = Gui("help2", 0.2f, 0.4f);
		track.help3 = Gui("help3", 0.5f, 0.4f);
		for (int i = 0; i < 2; i++)
		{
			// Two ground tiles tagged Ground. With size 40x2x1040 and centre (0, -1, 520), each
			// collider spans local y -2..0 and z 0..1040, so Track0 covers z 700..1740 and Track1
			// covers 1740..2780, both topped at y 0.
			track.TrackGroup2[i] = Box(Obj("Track" + i, 0, 0, 700 + 1040 * i, tag: "Ground"), 40, 2, 1040);
			track.TrackGroup2[i].GetComponent<BoxCollider>().center = new Vector3(0, -1, 520);
		}
		// Four placeholder theme objects for each track slot, named Theme0..3 and Theme0b..3b.
		track.track1 = new LoopTrackCs.Tracks { themes = new GameObject[4] };
		track.track2 = new LoopTrackCs.Tracks { themes = new GameObject[4] };
		for (int i = 0; i < 4; i++)
		{
			track.track1.themes[i] = Obj("Theme" + i);
			track.track2.themes[i] = Obj("Theme" + i + "b");
		}
		GameObject obstacles = Obj("Obstacles");
		// Three 4x2x2 trigger obstacles at z 1300, 1500 and 1700, all children of the single group
		// that becomes ObstacleSet.
		for (int i = 0; i < 3; i++) Box(Obj("Obstacle" + i, 0, 1, 1300 + 200 * i, obstacles, "Obstacle"), 4, 2, 2, true).AddComponent<Obstacle>();
		track.ObstacleSet = new[] { obstacles };

		// Coins at z 800, 820 and 840 in the middle lane, each a 2x2x2 trigger.
		for (int i = 0; i < 3; i++) Box(Obj("Coin" + i, 0, 1, 800 + 20 * i, tag: "Coin"), 2, 2, 2, true).AddComponent<cointRotation>();
		Box(Obj("Key", 0, 1, 880, tag: "Key"), 2, 2, 2, true);
		Box(Obj("Magnet", 0, 1, 900, tag: "Magnet"), 2, 2, 2, true);
		Box(Obj("Cave", 0, 1, 940, tag: "cave"), 4, 4, 4, true);
		Box(Obj("RampTrigger", 0, 1, 980, tag: "Ramp"), 4, 4, 4, true);
		Box(Obj("camNormalTrigger", 0, 1, 1000), 4, 4, 4, true);
		// StartPoint is 40 wide, the full width of the ground, so the runner crosses it in any
		// lane.
		Box(Obj("StartPoint", 0, 1, 1020, tag: "startPoint"), 40, 4, 2, true);
		Box(Obj("Bounce", 0, 0.5f, 1100, tag: "Bounce"), 4, 1, 2, true);
		// At x 11 in the right lane, 1 high at y 1.5, so it spans y 1..2 and z 1149..1151.
		Box(Obj("SlideObstacle", 11, 1.5f, 1150, tag: "SlideObstacle"), 4, 1, 2, true);
		// Solid, not triggers: the ramp spans z 1040..1060 and waterroad 1190..1210, both topped
		// at y 0.3 in the right lane.
		Box(Obj("ramp", 11, 0.15f, 1050), 4, 0.3f, 20);
		Box(Obj("waterroad", 11, 0.15f, 1200), 4, 0.3f, 20);
		// The rope trigger spans y 3..9 in the left lane, and ropepoint marks its centre.
		Box(Obj("Rope", -11, 6, 1200), 4, 6, 6, true);
		Obj("ropepoint", -11, 6, 1200);

		checkObstacle variants = Obj("ObstacleVariants").AddComponent<checkObstacle>();
		// The variants sit at x -25, outside the ground's x -20..20.
		variants.allObstacles = new[] { Obj("Variant0", -25, 1, 900), Obj("Variant1", -25, 1, 920), Obj("Variant2", -25, 1, 940) };
		// Moves at speed 10 between waypoints at z 900 and 960 on x 25 and loops; this is also off
		// the ground.
		MovingObstacle mover = Obj("MovingObstacle", 25, 1, 900).AddComponent<MovingObstacle>();
		mover.speed = 10;
		mover.loop = true;
		mover.waypoints = new[] { Obj("Waypoint0", 25, 1, 900).transform, Obj("Waypoint1", 25, 1, 960).transform };

		Vector3 popup = new Vector3(2051.25f, 571.55f, -4299);
		// The popup parent sits at a far point, and each child's local position subtracts it, so
		// with the parent's identity rotation and unit scale the children's world x and y are the
		// plain viewport values. For keepgog, 2051.25 + (0.3 - 2051.25) gives 0.3, give or take
		// about 0.0002 from float rounding.
		GameObject pop = Obj("Continuepopup", popup.x, popup.y, popup.z);
		Gui("keepgog", 0.3f - popup.x, 0.4f - popup.y, 256, 128, pop);
		Gui("END", 0.55f - popup.x, 0.4f - popup.y, 256, 128, pop);
		Gui("KeepgoingBT", 0.3f - popup.x, 0.6f - popup.y, 256, 128, pop);
		Text("keepCoin", 0.45f - popup.x, 0.6f - popup.y, pop);
		// blackpatch is a 1280x720 pixel rect from the bottom-left corner, covering a screen of
		// that size.
		Gui("blackpatch", 0, 0, 1280, 720);
		Gui("StopNPlay", 0.9f, 0.85f, 100, 100);
	}

	/// <summary>The components that no game scene holds.</summary>
	static void Showcase()
	{
		Camera cam = MainCamera();
		// Three image effects on the camera. The engine calls each one's OnRenderImage in
		// component order and chains their outputs, so Show's frame line lists them in that order.
		cam.gameObject.AddComponent<SepiaToneEffect>().shader = Shader.Find("Sepia");
		cam.gameObject.AddComponent<TwirlEffect>().shader = Shader.Find("Twirl");
		cam.gameObject.AddComponent<VortexEffect>().shader = Shader.Find("Vortex");

		// A solid 10-unit box tagged Fluid that spans y -10..0, below the crate, which starts at y
		// 3.
		Box(Obj("Water", 0, -5, 20, tag: "Fluid"), 10, 10, 10).AddComponent<BuoyancyFluid>().DensityOfFluid = 3;
		GameObject crate = Box(Obj("Crate", 0, 3, 20), 1, 1, 1);
		crate.AddComponent<Rigidbody>().drag = 1;
		crate.AddComponent<Renderer>();
		// The crate's mesh is the closed unit cube from Cube, matching its 1x1x1 collider.
		crate.AddComponent<MeshFilter>().sharedMesh = Cube();
		crate.AddComponent<BuoyancyObject>();

		PlanetaryGravity planet = Obj("Planet", 30, 0, 20).AddComponent<PlanetaryGravity>();
		// Both act only on layer 8 (1 << 8 sets bit 8), and Moon and Drifter are put on that layer
		// below.
		planet.layerMask = 1 << 8;
		planet.Mass = 10;
		PlanetaryGravity repeller = Obj("Repeller", 60, 0, 20).AddComponent<PlanetaryGravity>();
		repeller.layerMask = 1 << 8;
		repeller.gravityType = PlanetaryGravity.GravityType.AntiGravity;
		// Moon starts 4 units from Planet moving at 3.16 along y; Drifter starts 3 units from
		// Repeller at rest.
		foreach ((string name, float x, float vy) in new[] { ("Moon", 34f, 3.16f), ("Drifter", 63f, 0f) })
		{
			GameObject body = Box(Obj(name, x, 0, 20), 1, 1, 1);
			body.layer = 8;
			Rigidbody rb = body.AddComponent<Rigidbody>();
			// Engine gravity is off, so only the PlanetaryGravity forces act on these bodies.
			rb.useGravity = false;
			rb.velocity = new Vector3(0, vy, 0);
		}

		Obj("Candle").AddComponent<Light>().gameObject.AddComponent<CandleLight>();
		GameObject lamp = Obj("CookieLight");
		lamp.AddComponent<Light>();
		lamp.AddComponent<CycleCookiesTimer>().cookies = new[] { new Cubemap { name = "cookie0" }, new Cubemap { name = "cookie1" }, new Cubemap { name = "cookie2" } };
		lamp.GetComponent<CycleCookiesTimer>().interval = 1;

		GameObject fountain = Obj("Fountain");
		fountain.AddComponent<ParticleSystem>();
		fountain.AddComponent<AudioSource>().clip = Clip("splash");
		TriggerParticlesTimer timer = fountain.AddComponent<TriggerParticlesTimer>();
		timer.delay = 1;
		timer.interval = 2;
		// Sparks, Bell and the share buttons are 2x2x2 boxes at y 2 so taps can hit them; Sparks
		// and Bell each carry their own AudioSource.
		GameObject sparks = Box(Obj("Sparks", -6, 2));
		sparks.AddComponent<ParticleSystem>();
		sparks.AddComponent<AudioSource>().clip = Clip("crackle");
		sparks.AddComponent<TriggerParticlesTouch>();
		GameObject bell = Box(Obj("Bell", -3, 2));
		bell.AddComponent<AudioSource>().clip = Clip("ding");
		bell.AddComponent<TriggerSoundTouch>();

		Obj("Spinner").AddComponent<Rotate>().speed = 90;
		Obj("CircleLoop").AddComponent<TestCircleLoop>();
		Obj("Turner").AddComponent<objectRotation>().Y_axsis = 2;

		Box(Obj("Whatsapp", 2, 2)).AddComponent<OnMousePress>();
		Box(Obj("twitter", 5, 2)).AddComponent<OnMousePress>();
		Box(Obj("messenger", 8, 2)).AddComponent<OnMousePress>();
	}

	/// <summary>A closed unit cube.</summary>
	static Mesh Cube()
	{
		Mesh mesh = new Mesh();
		mesh.vertices = new Vector3[8];
		for (int i = 0; i < 8; i++) mesh.vertices[i] = new Vector3((i & 1) - 0.5f, ((i >> 1) & 1) - 0.5f, ((i >> 2) & 1) - 0.5f);
		// Twelve triangles, two for each face. A corner's index bits pick x (1), y (2) and z (4),
		// so the first two triangles use corners 0 to 3, the face at z -0.5.
		mesh.triangles = new[] { 0, 2, 1, 1, 2, 3, 4, 5, 6, 5, 7, 6, 0, 1, 4, 1, 5, 4, 2, 6, 3, 3, 6, 7, 0, 4, 2, 2, 4, 6, 1, 3, 5, 3, 7, 5 };
		return mesh;
	}
}
