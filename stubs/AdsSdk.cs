// Stand-in for the ads SDK (BribeviaAdsManager). An ad service is not rebuilt: each call prints one line
// of what was asked, with its arguments, and nothing goes to a network.
using UnityEngine;

public enum GameState { TitleScreen, InPlay }

public static class AdIDs
{
	public const string LeaderBoardID = "leaderboard";
}

public class BribeviaAdsManager
{
	public static BribeviaAdsManager Instance { get; } = new BribeviaAdsManager();

	/// <summary>False unless a caller sets it.</summary>
	public bool IsShowingWebview;

	public void ShowAd(GameState state) => Say($"ShowAd({state})");
	public void ShowMoreGames() => Say("ShowMoreGames()");
	public void FBShare() => Say("FBShare()");
	public void ShowLeaderBoard(string id) => Say($"ShowLeaderBoard({id})");
	public void ShowAchievements() => Say("ShowAchievements()");
	public void WhatsappShare(string text, string link) => Say($"WhatsappShare({text}, {link})");
	public void TwitterShare(string text, string link) => Say($"TwitterShare({text}, {link})");
	public void FBMessangerShare(string text, string link) => Say($"FBMessangerShare({text}, {link})");

	static void Say(string call) => Debug.Log("Ads SDK: " + call);
}
