/*
 * Eases a camera toward a point three units above its target. While the runner's PlayerVelocity is
 * nonzero the point is 25 along x and 5 ahead on z with damping 3; otherwise it is 18 along x and
 * 5 behind with a slower damping of 1.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour 
{
	
	public Transform target;
	public float distance = 10.0f;
	float damping = 3;
	private GUITexture startEffect;
	float cameraYPos;
	Vector3 targPos;
	Quaternion targRotation;
	
	Quaternion startRotation;
	void Awake()
	{
		startEffect = GameObject.Find("StartEffect").guiTexture;		
		startEffect.pixelInset = new Rect(0,0,Screen.width,Screen.width);
		startEffect.gameObject.transform.localScale = new Vector3(1,1.6f,0);
		// Grows the StartEffect overlay over two seconds after a half-second delay.
		iTween.ScaleTo(startEffect.gameObject ,iTween.Hash("x",30,"y",50,"z",-0.2,"time",2 ,"delay",0.5));
		startRotation = transform.rotation;
	}
	void LateUpdate () {
		
		if(target)
		{ 
			cameraYPos = target.position.y +3;
			
			if(PlyerMStright.playerStraight.PlayerVelocity!=0)
			{
			targPos = new Vector3(target.position.x + 25, cameraYPos, target.position.z+5);
			damping = 3;
			}
			else
			{
				
				damping = 1;
				targPos = new Vector3(target.position.x + 18, cameraYPos, target.position.z-5);
			}
			transform.position = Vector3.Lerp(transform.position,targPos,Time.deltaTime*damping);	
		}
	}
}
