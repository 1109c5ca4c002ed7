/*
 * Handles a coin that reacts when a collider named AJ enters its trigger. It spawns a coin effect
 * that is destroyed after one second, puts the coin back at the local position saved in Start, and
 * calls resetCoin two seconds later to activate the object. At start a coroutine waits two seconds
 * before storing the camera follow target as player.
 */
using UnityEngine;
using System.Collections;

public class cointRotation : MonoBehaviour {

	float rotVal;
		private float range;
		public static bool magnetEnabled;
		Transform player;
	
		Vector3 oldPos;
		int magDelay;
		GameObject coineffect;
		public AudioClip ac;
	void Start () {
		StartCoroutine(wait("start"));
		
		rotVal = UnityEngine.Random.Range(1.2f,1.6f);
		// Saved once, so every pickup returns the coin to where it started.
		oldPos = transform.localPosition;
			coineffect =  Resources.Load ("coineffect") as GameObject;

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	void OnEnabled(){
		
		   
	}
		
	void OnTriggerEnter(Collider other){
		if(other.name=="AJ")
		{
				GameObject spawnedEffect = Instantiate(coineffect, this.transform.position, this.transform.rotation) as GameObject;
				Destroy(spawnedEffect,1);
				transform.localPosition = oldPos;
				Invoke("resetCoin",2);
			}else
			{
			}
		
		
	}
	
	void resetCoin()
	{
		gameObject.SetActive(true);
		print("active coin now");
	}
	
	/// <summary>
	/// Which branch runs depends on str, and Start only passes "start".
	/// </summary>
	IEnumerator wait(string str)
	{
		yield return new WaitForSeconds(2);
		if(str=="start"){
			player = SmoothFollowCs.mee.target;
		}
		
		if(str=="resetPos"){
			print("restor coin Pos");
			
			transform.position = oldPos;
		}
		
		if(str=="magnetDelay")
		{
			print ("magnetDisable");
		}
		
		
	}
}
