/*
 * Distorts each rendered frame with a twirl by passing angle, center and radius, together with the
 * inherited material, to a shared distortion helper.
 */
using UnityEngine;

[AddComponentMenu("Image Effects/Twirl")]
[ExecuteInEditMode]
public class TwirlEffect : ImageEffectBase {
	public Vector2 	radius 	= new Vector2(0.3F,0.3F);
	public float 		angle 		= 50;
	public Vector2	center 	= new Vector2(0.5F,0.5F);
	
	void OnRenderImage (RenderTexture source, RenderTexture destination) {
		ImageEffects.RenderDistortion (material, source, destination, angle, center, radius);
	}
}
