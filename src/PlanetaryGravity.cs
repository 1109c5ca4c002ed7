using UnityEngine;

[AddComponentMenu("Physics Kit/Physics Forces/Planetary Gravity")]
public class PlanetaryGravity : MonoBehaviour
{
	/// <summary>
	/// AntiGravity reverses the direction, pushing bodies away.
	/// </summary>
	public enum GravityType{
		Gravity,
		AntiGravity
	}
	
	public LayerMask layerMask;
	public GravityType gravityType;
	
	Transform myTransform;
	
	public float RangeOfGravity = 10.0f;
	
	public float Mass = 1.0f;
	public float G = 1.0f;
	
	// Use this for initialization
	void Start ()
	{
		myTransform = transform;
		
		// Keeps this body's mass in line with the Mass used in the force.
		if (rigidbody)  rigidbody.mass = Mass;
	}

	
	// Update is called once per frame
	void FixedUpdate () 
	{
		// Only colliders within RangeOfGravity and on layerMask are affected.
		Collider[] hitColliders = Physics.OverlapSphere(myTransform.position,RangeOfGravity,layerMask);
		
		foreach(Collider hitCollider in hitColliders)
		{
			// A body with several colliders in range gets the force once per collider; this
			// planet's own body gets none.
			if(hitCollider.rigidbody && hitCollider.rigidbody != rigidbody)
			{
				Rigidbody rigidbody = hitCollider.rigidbody;
				Transform transform = hitCollider.transform;
				
				float sqrDistance = (myTransform.position - transform.position).sqrMagnitude;
				Vector3 toPlanet = myTransform.position - transform.position;
				
				// d/|d|² gives magnitude G·m·M/|d|. With G = 1, M = 1, m = 2 and distance 4, the
				// force is 0.5.
				Vector3 gravitationalForce = G * rigidbody.mass * Mass * toPlanet/sqrDistance;
				
				if(gravityType == GravityType.AntiGravity) gravitationalForce = -gravitationalForce;

				rigidbody.AddForce(gravitationalForce);
			}
		}
	}
}
