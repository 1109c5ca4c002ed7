using UnityEngine;

/// <summary>
/// Needs a Rigidbody, a Collider and a MeshFilter with a closed mesh.
/// </summary>
[AddComponentMenu("Physics Kit/Physics Forces/Buoyancy Object")]
public class BuoyancyObject : MonoBehaviour {
	
	float mass;
	float OriginalDrag;
	float OriginalAngularDrag;
	
	Transform myTransform;
		
	[HideInInspector]
	public bool isFluid = false;
	
	BuoyancyFluid bFluid;
	Vector3 LevelOfWater;
	
	[HideInInspector]
	public float _VolumeOfObject;
	
	float LocalScaleMultiplier;
	
	Vector3 prviousVelocity;
	
	public bool DeactiveUponInvisibiltiy = true;
	
	float DensityOfFluid= 1.0f;
	
	// Use this for initialization
	void Start () {
		
		// Volume is measured once from the scale at start; later scale changes are not reflected.
		Volume();
		
		mass = rigidbody.mass;
		
		OriginalDrag = rigidbody.drag;
		OriginalAngularDrag = rigidbody.angularDrag;
		rigidbody.velocity = Vector3.up;
		
		myTransform = transform;
		
		// While DeactiveUponInvisibiltiy is set, physics starts off and OnBecameVisible turns it
		// back on; otherwise it stays on.
		if(DeactiveUponInvisibiltiy)
		SetPhysics(false);
	}
	
	void FixedUpdate () {
		if(isFluid)
		{
			// LevelOfWater is captured once on entry, so lift applies only below that height.
			if(myTransform.position.y < LevelOfWater.y)
				Uplift();
		}
	}
	
	void OnTriggerEnter(Collider col)
	{
		try
		{
			if(col.tag != "Fluid") return;
			
			// A Fluid-tagged collider without BuoyancyFluid throws on the next line, before drag
			// changes, and the catch leaves isFluid false.
			bFluid = col.GetComponent<BuoyancyFluid>();

			DensityOfFluid = bFluid.DensityOfFluid;
			
			isFluid = true;
		
			// A zero drag would make the multiplier useless, so it is given a floor first.
			if(rigidbody.drag == 0.0f) rigidbody.drag = 0.1f;
			
			// Multiplies on every entry, so overlapping fluids stack. Leaving any one of them
			// restores the original drags.
			rigidbody.drag *= bFluid.DragMultiplier;
			rigidbody.angularDrag *= bFluid.AngularDragMultiplier;
			
			LevelOfWater = col.ClosestPointOnBounds(myTransform.position);
		}
		catch
		{
			isFluid = false;
		}
	}
	
	void OnTriggerExit(Collider col)
	{
		if(col.tag != "Fluid") return;
		
		isFluid = false;
	
		rigidbody.drag = OriginalDrag;
		rigidbody.angularDrag = OriginalAngularDrag;
	}
	
	void Uplift()
	{
		// With g = 9.81 down and m = ρV = 1, lift is 2*9.81*1/2 = 9.81 up, equal to the weight.
		Vector3	uplift = -2.0f * Physics.gravity * mass * DensityOfFluid* VolumeOfObject/ (mass + DensityOfFluid * VolumeOfObject);
		// Applied at the pivot, which adds torque when it is off the centre of mass.
		rigidbody.AddForceAtPosition(uplift, myTransform.position);
	}
	
	public float VolumeOfObject
	{
		get{return _VolumeOfObject;}
	}
	
	void Volume()
	{
		//Get the mesh of the object and find its volume
		
		Mesh mesh = GetComponent<MeshFilter>().sharedMesh;
		
		_VolumeOfObject = VolumeOfMesh(mesh);
	}
	
	public float SignedVolumeOfTriangle(Vector3 p1, Vector3 p2, Vector3 p3)
	{
		// Signed volume of the tetrahedron (origin, p1, p2, p3), or p1·(p2×p3)/6, times the scale
		// product. LocalScaleMultiplier defaults to 0, so set it via VolumeOfMesh first.
		float v321 = p3.x * p2.y * p1.z * LocalScaleMultiplier;	
		float v231 = p2.x * p3.y * p1.z * LocalScaleMultiplier;
		float v312 = p3.x * p1.y * p2.z * LocalScaleMultiplier;
		float v132 = p1.x * p3.y * p2.z * LocalScaleMultiplier;
		float v213 = p2.x * p1.y * p3.z * LocalScaleMultiplier;
		float v123 = p1.x * p2.y * p3.z * LocalScaleMultiplier;
		
		return (1.0f/6.0f) * (-v321 + v231 + v312 - v132 - v213 + v123);
	}
	
	public float VolumeOfMesh (Mesh mesh)
	{
//		The Bounds gives the box approximation but accuracy is not needed, go for exact volume
		float volume = 0;
		
		// A unit cube mesh at scale (2,2,2) gives a multiplier of 8 and a volume of 8.
		LocalScaleMultiplier = transform.localScale.x * transform.localScale.y * transform.localScale.z;
		
		Vector3[] vertices = mesh.vertices;
		int[] triangles = mesh.triangles;
		for (int i = 0; i < mesh.triangles.Length; i += 3)
		{
			Vector3 p1 = vertices[triangles[i + 0]];
			Vector3 p2 = vertices[triangles[i + 1]];
			Vector3 p3 = vertices[triangles[i + 2]];
			volume += SignedVolumeOfTriangle(p1, p2, p3);
		}
		// Abs removes the winding sign. An open mesh gives a meaningless sum.
		return Mathf.Abs(volume);
	}

	//If you are using the script in circumstances where you need to save performance for the game
	//You can use the following to deactive physics for non-visible objects
	//Dectivating physics saves CPU processing
	
	void OnBecameVisible() {
		if(DeactiveUponInvisibiltiy)
		SetPhysics(true);
	}
	
	void OnBecameInvisible() {
		if(DeactiveUponInvisibiltiy)
		SetPhysics(false);
	}
	
	void SetPhysics(bool setActive)
	{
		// Disabling the collider also stops trigger enter and exit events.
		collider.enabled = setActive;
		rigidbody.isKinematic = !setActive;
		
		if(!setActive) //saving the velocity of object before deactiving it
		{
			// Saved so the body resumes its motion when it is enabled again.
			prviousVelocity = rigidbody.velocity;
		}
		else
		{
			rigidbody.velocity = prviousVelocity;
		}
	}
	
 
}
