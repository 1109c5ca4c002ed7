/*
 * Loads each menu-side scene through Host, taps its buttons by name and checks three things: which
 * scene loads next, which Ads SDK lines reach the log, and where tweened objects come to rest
 * after Engine.Run. Every class inherits Play, whose constructor resets prefs, the 1280 by 720
 * screen and the shared statics, and whose Dispose fails the test if any script logged an error.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void Menu_sizes_buttons_plays_intro_and_music_toggles_settings_and_plays_through_loading()
	{
		Host.Load("Menu");
		// The Play button is a sixth of the 1280 pixel screen width, and no music has played yet
		// on load.
		Assert.Equal(1280 / 6, Get<GUITexture>("playBtn").pixelInset.width);
		Assert.Null(Get<AudioSource>("MenuPage").lastPlayed);
		// Menu music starts within the first 1.6 seconds.
		Engine.Run(1.6f);
		Assert.Equal("menu music", Get<AudioSource>("MenuPage").lastPlayed.name);
		// The first Settings tap slides the popup in to y 0.095, and the second slides it back out
		// to y -0.3.
		TapOn("Settings");
		Engine.Run(1.1f);
		AssertAt("SettingsPop", 0.08f, 0.095f);
		AssertAt("audioBtn", 0.13f, 0.45f);
		TapOn("Settings");
		Engine.Run(1.1f);
		AssertAt("SettingsPop", 0.08f, -0.3f);
		AssertAt("title", -10.4f, 17.25f);
		TapOn("playBtn");
		Assert.Equal("characterSelection", Application.loadedLevelName);
		Assert.Contains("== scene LoadingScene ==", Log);
	}

	[Theory]
	[InlineData("Store", "StorePage")]
	[InlineData("PlayButton", "Game")]
	public void Menu_store_and_the_3D_play_button_load_their_scenes_through_loading(string button, string scene)
	{
		Host.Load("Menu");
		TapOn(button);
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Contains("== scene LoadingScene ==", Log);
	}

	[Fact]
	public void Menu_share_leaderboard_and_achievements_go_to_the_ads_sdk()
	{
		Host.Load("Menu");
		TapOn("FBShare");
		TapOn("Lboard");
		TapOn("Achievments");
		Assert.Contains("Ads SDK: FBShare()", Log);
		Assert.Contains("Ads SDK: ShowLeaderBoard(leaderboard)", Log);
		Assert.Contains("Ads SDK: ShowAchievements()", Log);
	}

	[Fact]
	public void Taps_are_ignored_while_the_ads_web_view_shows()
	{
		// The web-view flag is set before loading, so each scene starts with it. Taps in Menu,
		// CameraMenu and Game must then leave the scene and run state as they were, though the
		// CameraMenu play tap still writes its log line.
		BribeviaAdsManager.Instance.IsShowingWebview = true;
		Host.Load("Menu");
		TapOn("playBtn");
		TapOn("PlayButton");
		TapOn("Lboard");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.DoesNotContain("ShowLeaderBoard", Log);
		Host.Load("CameraMenu");
		Engine.Run(6.5f);
		TapOn("PlayBT");
		Assert.Equal("CameraMenu", Application.loadedLevelName);
		Assert.Contains("moregames..clicked..", Log);
		Host.Load("Game");
		TapOn("StopNPlay");
		Assert.False(Runner.StopRun);
	}

	[Fact]
	public void Camera_menu_intro_reveals_the_buttons_and_best_distance_and_settings_goes_and_comes_back()
	{
		// A best distance saved beforehand shows in bestTxt once the 6.5 second intro has moved
		// the camera to its rest point.
		PlayerPrefs.SetInt(GameEnums.Distance, 321);
		Host.Load("CameraMenu");
		Assert.Contains("Ads SDK: ShowAd(TitleScreen)", Log);
		Engine.Run(6.5f);
		Assert.Equal(new Vector3(150, 0, 1428), Find("Main Camera").transform.position);
		AssertAt("PlayBT", 0.4f, 0);
		Assert.Equal("321", Get<GUIText>("bestTxt").text);
		// Settings swings the camera to a second point, drops PlayBT below the screen to y -1 and
		// hides bestTxt. Home brings the camera and PlayBT back.
		TapOn("SettingBT");
		Engine.Run(2);
		Assert.Equal(new Vector3(135, -100, 1666), Find("Main Camera").transform.position);
		AssertAt("Home", 0.1f, 0);
		AssertAt("PlayBT", 0.4f, -1);
		Assert.False(Find("bestTxt").activeSelf);
		TapOn("Home");
		Engine.Run(2);
		Assert.Equal(new Vector3(150, 0, 1428), Find("Main Camera").transform.position);
		AssertAt("PlayBT", 0.4f, 0);
	}

	[Fact]
	public void Camera_menu_leaderboard_and_achievements_go_to_the_ads_sdk_and_play_loads_the_run()
	{
		Host.Load("CameraMenu");
		Engine.Run(6.5f);
		TapOn("leadboardbtn");
		TapOn("achivementbtn");
		Assert.Contains("Ads SDK: ShowLeaderBoard(leaderboard)", Log);
		Assert.Contains("Ads SDK: ShowAchievements()", Log);
		TapOn("PlayBT");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Contains("== scene LoadingScene ==", Log);
	}

	[Fact]
	public void Loading_scene_loads_the_scene_named_in_levelName()
	{
		// levelName is static and set before the load, so LoadingScene can read it and go on to
		// that scene.
		Loading.levelName = "StorePage";
		Host.Load("LoadingScene");
		Assert.Equal("StorePage", Application.loadedLevelName);
	}

	[Fact]
	public void Store_slides_both_buttons_in_and_home_returns_to_the_menu()
	{
		Host.Load("StorePage");
		Engine.Run(1.9f);
		AssertAt("Buy1", 0.44f, 0.2f);
		AssertAt("Homebt", 0.75f, 0.7f);
		TapOn("Homebt");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void Settings_page_sizes_mute_opens_more_games_and_goes_home()
	{
		Host.Load("Settings");
		Assert.Equal(1280 / 6f, Get<GUITexture>("mute").pixelInset.width, 3);
		TapOn("Mg");
		Assert.Contains("Ads SDK: ShowMoreGames()", Log);
		TapOn("Home");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void Button_sizes_scale_with_screen_width_from_a_1280_wide_design_keeping_aspect()
	{
		// At half the 1280 width, Buy1 is 128 wide and keeps its 2 to 1 shape at 64 high.
		Screen.width = 640;
		Screen.height = 360;
		Host.Load("StorePage");
		Assert.Equal(128f, Get<GUITexture>("Buy1").pixelInset.width, 3);
		Assert.Equal(64f, Get<GUITexture>("Buy1").pixelInset.height, 3);
		// The helper stores divisors of the screen width. For a 300 by 100 size at 1280 wide and a
		// 640 screen, 300 × 640 / 1280 = 150 and 100 × 640 / 1280 = 50.
		Guitexscale.buttoncalculations(300, 100, 1280, 480);
		Assert.Equal(150f, Screen.width / Guitexscale.ydashval, 3);
		Assert.Equal(50f, Screen.width / Guitexscale.zval, 3);
	}
}
