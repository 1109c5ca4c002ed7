using UnityEngine;

/// <summary>
/// In-play GUI of the Game scene: this run's coins and the pause flag.
/// </summary>
public class Gui_PlayArea : MonoBehaviour {

	public static Gui_PlayArea gui;
	public static bool gamePause;
	public int Coins;

	void Awake () {
		gui = this;
	}
}
