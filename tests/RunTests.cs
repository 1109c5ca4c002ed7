/*
 * Plays the Game scene through the frame loop and checks the runner, track, obstacles, pickups,
 * cameras and the continue flow, by swiping through Host and reading statics and saved prefs. Most
 * tests set the runner's transform to a z value and take one Engine.Step so the scripts react on
 * that frame. RunUntil steps at 60 frames a second until a condition holds or the time runs out,
 * then asserts it. DieAtObstacle puts Obstacle0 at z 1300 in the middle lane and waits for the
 * continue popup.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class RunTests : Play
{
	[Fact]
	public void First_run_creates_the_chosen_runner_at_the_start_point_plays_the_help_and_shuffles_obstacle_lanes()
	{
		// The chosen name picks the shown model, while the runner object is named Player. The
		// first run starts at z 745 and saves IsAppStart as false.
		characterSelTween.charSelected = "Player3";
		Host.Load("Game");
		Assert.True(Find("Player3Model").activeInHierarchy);
		Assert.Equal("Player", Runner.name);
		Assert.Equal(745f, RunnerAt.z, 1);
		Assert.Equal("false", PlayerPrefs.GetString(GameEnums.IsAppStart));
		// Each obstacle sits in one of the three lanes, at x 10, 0 or -10.
		foreach (string obstacle in new[] { "Obstacle0", "Obstacle1", "Obstacle2" })
			Assert.Contains(Find(obstacle).transform.position.x, new[] { 10f, 0f, -10f });
		Engine.Run(1.5f);
		Assert.Equal(1f, Get<GUITexture>("help1").color.a);
		Assert.True(Find("help1").transform.position.y > 0.5f);
		// Exactly one of the three variants is active.
		Assert.Single(new[] { "Variant0", "Variant1", "Variant2" }, v => Find(v).activeSelf);
	}

	[Fact]
	public void Later_runs_start_Player1_at_PlayerPos2_without_the_help()
	{
		// The first load saves IsAppStart as false, so the second counts as a later run. With
		// charSelected emptied by Play, it starts Player1 at z 1409 and leaves help1 at y 0.5.
		Host.Load("Game");
		Host.Load("Game");
		Assert.True(Find("Player1Model").activeInHierarchy);
		Assert.Equal(1409f, RunnerAt.z, 1);
		Engine.Run(1.5f);
		Assert.Equal(0.5f, Find("help1").transform.position.y, 3);
	}

	[Fact]
	public void Each_segment_swap_moves_the_back_segment_ahead_and_speeds_the_runner_up()
	{
		Host.Load("Game");
		// Speed first passes 60 at 61.5, by which time Track1 is at 1740. Putting the runner at
		// 1795 sends Track0 to 2780, 1040 ahead of Track1, and one more swap adds 1.5 to reach 63.
		RunUntil(() => Runner.PlayerVelocity > 60, 1);
		Assert.Equal(61.5f, Runner.PlayerVelocity);
		Assert.Equal(1740f, Find("Track1").transform.position.z);
		Runner.transform.position = new Vector3(0, 1, 1795);
		Engine.Step();
		Assert.Equal(2780f, Find("Track0").transform.position.z);
		Assert.Equal(63f, Runner.PlayerVelocity);
		Assert.Equal(1.03f, Runner.anim.speed, 4);
	}

	[Fact]
	public void A_long_run_never_picks_a_theme_past_the_last()
	{
		// The fixed seed makes the 400 swaps repeat the same way. Reflection sets the private
		// MaxRandomRange to 4 on the live LoopTrackCs. Each step then places the runner 60 past
		// the front segment to force a swap, and the private randomTheme must stay within 0 to 3.
		Random.seed = 7;
		Host.Load("Game");
		FieldInfo theme = typeof(LoopTrackCs).GetField("randomTheme", BindingFlags.NonPublic | BindingFlags.Instance);
		typeof(LoopTrackCs).GetField("MaxRandomRange", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(LoopTrackCs.looptrackCs, 4);
		for (int i = 0; i < 400; i++)
		{
			float front = Mathf.Max(Find("Track0").transform.position.z, Find("Track1").transform.position.z);
			Runner.transform.position = new Vector3(0, 1, front + 60);
			Engine.Step();
			Assert.InRange((int)theme.GetValue(LoopTrackCs.looptrackCs), 0, 3);
		}
	}

	[Fact]
	public void Obstacles_passed_by_more_than_100_are_recycled_500_to_1000_ahead_in_a_lane()
	{
		Host.Load("Game");
		Engine.Run(1.1f);
		Transform obstacle = Find("Obstacle0").transform;
		// Obstacle0 at z 1300 stays put with the runner 90 past it at 1390. At 1410, 110 past, it
		// is moved 500 to 1000 beyond the runner's z minus 100, into a lane.
		Runner.transform.position = new Vector3(0, 1, 1390);
		Engine.Step();
		Assert.Equal(1300f, obstacle.position.z);
		Runner.transform.position = new Vector3(0, 1, 1410);
		Engine.Step();
		Assert.InRange(obstacle.position.z - (RunnerAt.z - 100), 500f, 999.99f);
		Assert.Contains(obstacle.position.x, new[] { 10f, 0f, -10f });
	}

	[Fact]
	public void Moving_obstacle_follows_its_waypoints_there_and_back()
	{
		Host.Load("Game");
		// After 3 seconds the obstacle is near z 926 to 932. Six seconds later it is back in that
		// region, and the next frame lowers its z, so it is on the way back.
		Engine.Run(3);
		Assert.InRange(Find("MovingObstacle").transform.position.z, 926f, 932f);
		Engine.Run(6);
		float z = Find("MovingObstacle").transform.position.z;
		Assert.InRange(z, 926f, 936f);
		Engine.Step();
		Assert.True(Find("MovingObstacle").transform.position.z < z);
	}

	[Fact]
	public void Swipes_change_lane_jump_and_slide()
	{
		Host.Load("Game");
		// A swipe 240 pixels left moves one lane to x about -11, and a swipe right moves back to
		// 0. An upward swipe from y 300 to 500 jumps with the jump sound, and a downward one sets
		// Roll, which clears within a second.
		Host.Swipe(640, 300, 400, 300);
		Engine.Run(1);
		Assert.Equal(-11f, RunnerAt.x, 0);
		Host.Swipe(400, 300, 900, 300);
		Engine.Run(1);
		Assert.Equal(0f, RunnerAt.x, 0);
		Host.Swipe(640, 300, 640, 500);
		Assert.Equal("jump", Runner.audio.lastPlayed.name);
		Engine.Run(0.3f);
		Assert.True(RunnerAt.y > 3);
		Engine.Run(2);
		Assert.True(Runner.isGround);
		Host.Swipe(640, 500, 640, 300);
		Assert.True(Runner.anim.GetBool("Roll"));
		Engine.Run(1);
		Assert.False(Runner.anim.GetBool("Roll"));
	}

	[Fact]
	public void A_down_swipe_in_the_air_pushes_the_runner_down_instead_of_rolling()
	{
		Host.Load("Game");
		// Six tenths of a second into a jump the runner is still airborne. A down swipe there sets
		// no Roll and cuts vertical velocity by more than 8.
		Host.Swipe(640, 300, 640, 500);
		Engine.Run(0.6f);
		Assert.False(Runner.isGround);
		float rising = Runner.rigidbody.velocity.y;
		Host.Swipe(640, 500, 640, 300);
		Assert.False(Runner.anim.GetBool("Roll"));
		Assert.True(Runner.rigidbody.velocity.y < rising - 8);
	}

	[Fact]
	public void Pickups_in_the_middle_lane_act_on_touch()
	{
		Host.Load("Game");
		// Pickups lie in z order in the middle lane. By 905: three coins, the magnet and a key. By
		// 945: a cave entry. By 985: the camera leaves ground mode. By 1101: slow motion at time
		// scale 0.6, back to 1 with ground mode 1.5 seconds later.
		RunUntil(() => RunnerAt.z > 905);
		Assert.Equal(3, Gui_PlayArea.gui.Coins);
		Assert.Equal("magnet", Runner.audio.lastPlayed.name);
		Assert.Equal(1, Saved(GameEnums.Keys));
		Assert.True(PlyerMStright.magnetEnabled);
		RunUntil(() => RunnerAt.z > 945);
		Assert.True(PlyerMStright.caveEnter);
		RunUntil(() => RunnerAt.z > 985);
		Assert.False(SmoothFollowCs.mee.runOnGround);
		RunUntil(() => RunnerAt.z > 1101);
		Assert.Equal(0.6f, Time.timeScale);
		Engine.Run(1.5f);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(SmoothFollowCs.mee.runOnGround);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void Right_lane_ramps_switch_the_camera_mode_and_the_slide_obstacle_kills_unless_rolling(bool roll)
	{
		Host.Load("Game");
		// In the right lane the camera leaves ground mode by z 1065. The slide obstacle before z
		// 1152 stops the run unless a roll starts after z 1120, and a rolled run is back in ground
		// mode by 1215.
		Host.Swipe(640, 300, 900, 300);
		RunUntil(() => RunnerAt.z > 1065);
		Assert.False(SmoothFollowCs.mee.runOnGround);
		RunUntil(() => RunnerAt.z > 1120);
		if (roll) Host.Swipe(640, 500, 640, 300);
		RunUntil(() => RunnerAt.z > 1152 || Runner.StopRun);
		Assert.Equal(!roll, Runner.StopRun);
		if (!roll) return;
		RunUntil(() => RunnerAt.z > 1215);
		Assert.True(SmoothFollowCs.mee.runOnGround);
	}

	[Fact]
	public void Jumping_into_the_rope_in_the_left_lane_hangs_the_runner_on_it()
	{
		Host.Load("Game");
		// A jump in the left lane after z 1150 catches the rope within 2 seconds: the runner
		// becomes its child, kinematic, with zero speed.
		Host.Swipe(640, 300, 400, 300);
		RunUntil(() => RunnerAt.z > 1150);
		Host.Swipe(640, 300, 640, 500);
		RunUntil(() => Runner.transform.parent != null, 2);
		Assert.Equal("Rope", Runner.transform.parent.name);
		Assert.True(Runner.rigidbody.isKinematic);
		Assert.Equal(0f, Runner.PlayerVelocity);
	}

	[Fact]
	public void An_obstacle_kills_and_keep_going_pays_the_price_and_resumes_at_the_last_start_point()
	{
		Host.Load("Game");
		DieAtObstacle();
		Assert.True(Runner.anim.GetBool("Dead"));
		Assert.True(Find("Continuepopup").activeSelf);
		// The first continue costs 10 to 49. With 500 saved, keep going subtracts that price,
		// hides the popup and puts the runner back between z 1017 and 1025, behind the obstacle at
		// 1300.
		int price = int.Parse(Get<GUIText>("keepCoin").text);
		Assert.InRange(price, 10, 49);
		PlayerPrefs.SetInt(GameEnums.Coins, 500);
		TapOn("keepgog");
		Assert.Equal(500 - price, Saved(GameEnums.Coins));
		Assert.False(Runner.StopRun);
		Assert.False(Find("Continuepopup").activeSelf);
		Assert.InRange(RunnerAt.z, 1017f, 1025f);
	}

	[Fact]
	public void Continue_price_climbs_per_use_and_needs_strictly_more_saved_coins_than_the_price()
	{
		Host.Load("Game");
		// Each row is the price range for one more continue in the same run, with an exclusive
		// upper bound, and the seventh use stays in the sixth range. Fall kills the runner without
		// an obstacle. Saved coins equal to the price are refused, leaving the run stopped and the
		// coins untouched. One coin more is accepted and leaves exactly 1.
		int[,] brackets = { { 10, 50 }, { 50, 100 }, { 100, 500 }, { 500, 1000 }, { 1000, 2000 }, { 2000, 8000 }, { 2000, 8000 } };
		for (int i = 0; i < brackets.GetLength(0); i++)
		{
			Runner.Fall();
			Engine.Run(1.3f);
			int price = int.Parse(Get<GUIText>("keepCoin").text);
			Assert.InRange(price, brackets[i, 0], brackets[i, 1] - 1);
			PlayerPrefs.SetInt(GameEnums.Coins, price);
			TapOn("keepgog");
			Assert.True(Runner.StopRun);
			Assert.Equal(price, Saved(GameEnums.Coins));
			PlayerPrefs.SetInt(GameEnums.Coins, price + 1);
			TapOn("keepgog");
			Assert.False(Runner.StopRun);
			Assert.Equal(1, Saved(GameEnums.Coins));
		}
	}

	[Fact]
	public void StopNPlay_pauses_on_the_ground_and_resumes()
	{
		Host.Load("Game");
		Engine.Run(0.5f);
		// The first tap stops the runner, makes it kinematic and shows StopBT, and z holds for a
		// second. The second tap shows GoBT, and the runner then covers over 20 units in half a
		// second.
		TapOn("StopNPlay");
		Assert.True(Runner.StopRun && Runner.rigidbody.isKinematic);
		Assert.Equal("StopBT", Get<GUITexture>("StopNPlay").texture.name);
		float z = RunnerAt.z;
		Engine.Run(1);
		Assert.Equal(z, RunnerAt.z);
		TapOn("StopNPlay");
		Assert.False(Runner.StopRun);
		Assert.Equal("GoBT", Get<GUITexture>("StopNPlay").texture.name);
		Engine.Run(0.5f);
		Assert.True(RunnerAt.z > z + 20);
	}

	[Fact]
	public void Chase_camera_follows_shows_the_distance_and_saves_it_as_best_when_the_run_stops()
	{
		Host.Load("Game");
		Engine.Run(3);
		// Camera z stays 0 to 10 above the runner's z, and the label matches distanceTraveled. No
		// best is saved until the run stops.
		Assert.InRange(Find("Main Camera").transform.position.z - RunnerAt.z, 0f, 10f);
		Assert.Equal(SmoothFollowCs.mee.distanceTraveled.ToString(), Get<GUIText>("distance").text);
		Assert.Equal(0, Saved(GameEnums.Distance));
		DieAtObstacle();
		Assert.True(SmoothFollowCs.mee.distanceTraveled > 40);
		Assert.Equal(SmoothFollowCs.mee.distanceTraveled, Saved(GameEnums.Distance));
	}

	[Fact]
	public void The_best_distance_is_kept_when_higher_and_replaced_when_beaten()
	{
		PlayerPrefs.SetInt(GameEnums.Distance, 1000);
		Host.Load("Game");
		Engine.Run(2);
		// With 1000 saved, the shorter run leaves it in place. Lowering the saved value to 1 while
		// stopped lets the next frame replace it, so the comparison runs again after the stop.
		Runner.Fall();
		Engine.Step();
		Assert.Equal(1000, Saved(GameEnums.Distance));
		PlayerPrefs.SetInt(GameEnums.Distance, 1);
		Engine.Step();
		Assert.Equal(SmoothFollowCs.mee.distanceTraveled, Saved(GameEnums.Distance));
	}

	[Fact]
	public void Side_camera_keeps_beside_the_runner_and_turns_toward_it()
	{
		Host.Load("Game");
		Engine.Run(3);
		Transform side = Find("SideCamera").transform;
		// The side camera stays 15 to 30 units on the runner's positive x side. Its forward vector
		// is within about 18 degrees of the direction to the runner, since cos 18° ≈ 0.95.
		Assert.InRange(side.position.x - RunnerAt.x, 15f, 30f);
		Vector3 look = side.rotation * Vector3.forward;
		Assert.True(Vector3.Dot(look, (RunnerAt - side.position).normalized) > 0.95f);
	}

	[Fact]
	public void A_coin_touched_by_AJ_spawns_its_effect_for_a_second_and_comes_back_two_seconds_later()
	{
		Host.Load("Game");
		// Coin0 at z 800 is hidden within 2 seconds. Its effect clone at that z lasts about a
		// second, and the coin is back at z 800 a second later.
		RunUntil(() => !Find("Coin0").activeSelf, 2);
		bool Effect() => Engine.Objects.Any(o => o.name == "coineffect(Clone)" && o.transform.position.z == 800);
		Assert.True(Effect());
		Engine.Run(1.05f);
		Assert.False(Effect());
		Engine.Run(1);
		Assert.True(Find("Coin0").activeSelf);
		Assert.Equal(800f, Find("Coin0").transform.position.z);
	}

	[Fact]
	public void END_opens_game_over_which_adds_the_run_coins_and_shows_the_distances_and_Play_runs_again()
	{
		Host.Load("Game");
		DieAtObstacle();
		// Coins are set after death, so the 123 on game over is 120 plus the 3 coins this run
		// picked up. The run distance also shows as best because Play cleared any earlier best.
		PlayerPrefs.SetInt(GameEnums.Coins, 120);
		string run = SmoothFollowCs.mee.distanceTraveled.ToString();
		TapOn("END");
		Assert.Equal("TryAgain", Application.loadedLevelName);
		Engine.Step();
		Assert.Equal(123, Saved(GameEnums.Coins));
		Assert.Equal("123", Get<GUIText>("Coins").text);
		Assert.Equal(run, Get<GUIText>("distanceTxt").text);
		Assert.Equal(run, Get<GUIText>("bestTxt").text);
		// After 1.7 seconds Play and Home have tweened into place, and Play returns to Game
		// through LoadingScene.
		Engine.Run(1.7f);
		AssertAt("Play", 0.47f, 0.081f);
		AssertAt("Home", 0.34f, 0.092f);
		TapOn("Play");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Contains("== scene LoadingScene ==", Log);
	}
}
