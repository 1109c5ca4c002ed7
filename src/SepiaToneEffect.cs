/*
 * Passes each rendered frame through the inherited material's shader in one blit.
 */
using UnityEngine;

[AddComponentMenu ("Image Effects/Sepia Tone")]
[ExecuteInEditMode]
public class SepiaToneEffect : ImageEffectBase {
	
	void OnRenderImage (RenderTexture source, RenderTexture destination) {
		Graphics.Blit (source, destination, material);
	}
	
}
