// Stand-in for Unity's standard image-effect scripts (ImageEffectBase and ImageEffects), written from
// the effects in src/ on the engine stand-in's Material, Shader and Graphics.Blit.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
	public Shader shader;
	Material effectMaterial;

	/// <summary>Made from the shader on first use.</summary>
	protected Material material => effectMaterial ?? (effectMaterial = new Material(shader));
}

public static class ImageEffects
{
	/// <summary>Puts the angle, centre and radius on the material and blits the source through it.</summary>
	public static void RenderDistortion(Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius)
	{
		material.SetFloat("_Angle", angle);
		material.SetVector("_Center", center);
		material.SetVector("_Radius", radius);
		Graphics.Blit(source, destination, material);
	}
}
