/*
 * Keeps this object recycling ahead of the player. When the player is more than 100 units past it
 * on z, it jumps to a random lane 500 to 1000 units ahead, and while it overlaps an Obstacle or
 * Wood trigger it steps further forward.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Obstacle : MonoBehaviour 
{
	private Transform player;
	private float PlayerXpos;
	private int RandomX;
	private float RandomZ;
	private int[] coinPos={10,0,-10};
	// Use this for initialization
	void Start ()
	{
		StartCoroutine (   wait  ()     ) ;
	}
	
	// Update is called once per frame
	void  Update (){
		if(player)
		{
		PlayerXpos  = player.position.z - 100;
		if(PlayerXpos > transform.position.z)
		{
			// Integer Random.Range excludes its maximum, so this picks index 0, 1 or 2 of coinPos.
			RandomX = Random.Range(0,3);
			RandomZ = Random.Range(500,1000);
			transform.position = new Vector3(coinPos[RandomX],transform.position.y,PlayerXpos+RandomZ);
		}
	}
	}
	
	void OnTriggerStay (Collider other) 
	{
		if (other.tag == "Obstacle") 
		{
			transform.position = transform.position + new Vector3 (0, 0, 30);
		}
		if(other.tag =="Wood")
		{
			transform.position = transform.position + new Vector3 (0, 0, 40);
		}
	}
	
	IEnumerator wait()
	{
		yield return new WaitForSeconds(1f);
		player = LoopTrackCs.looptrackCs.Player;
	}
}
