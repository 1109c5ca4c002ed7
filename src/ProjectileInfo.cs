/*
 * Plain data holder for a projectile's launch angles, flight time and peak height.
 */
using UnityEngine;

public class ProjectileInfo
{
	public Vector3 EulerAngles;
	public float FlightTime;
	public float MaximumHeightReached;
}
