using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu ("Image Effects/Sepia Tone")]
public class SepiaToneEffect : ImageEffectBase 
{	
	// Called by camera to apply image effect
	void OnRenderImage (RenderTexture source, RenderTexture destination) 
	{
		// All tinting comes from the shader; this component sets no material properties.
		Graphics.Blit(source, destination, material);
	}
}
