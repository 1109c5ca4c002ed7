/*
 * Holds fluid density and drag multipliers; Start makes the collider a trigger so bodies pass
 * inside.
 */
using UnityEngine;

[AddComponentMenu("Physics Kit/Physics Forces/Buoyancy Fluid Properties")]
public class BuoyancyFluid : MonoBehaviour {
	
	public float DensityOfFluid = 1.0f;
	public float DragMultiplier = 2.0f;
	public float AngularDragMultiplier = 2.0f;

	void Start () {
		collider.isTrigger = true;
	}
}
