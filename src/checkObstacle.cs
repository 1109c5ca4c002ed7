/*
 * Hides every assigned obstacle, then re-enables one picked at random from indices zero to two.
 */
using UnityEngine;

public class checkObstacle : MonoBehaviour
{
	public GameObject[] allObstacles;
	
	void Start ()
	{
		for(int i=0;i<allObstacles.Length;i++)
		{
			allObstacles[i].SetActive(false);
		}
		
		allObstacles[Random.Range(0,3)].SetActive(true);
	}
	
	void Update ()
	{
		
	}
}
