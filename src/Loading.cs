using UnityEngine;

/// <summary>
/// Script of LoadingScene. Callers set levelName and then load LoadingScene, which loads that scene.
/// </summary>
public class Loading : MonoBehaviour {

	public static string levelName;

	void Start () {
		Application.LoadLevel(levelName);
	}
}
