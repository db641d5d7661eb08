/*
 * On Start, replaces the shader of the renderer's material with one looked up by name, but only
 * when the renderer, its material and the name are all set.
 */
using UnityEngine;

public class AssetBundleShaderBugfix : MonoBehaviour
{
	public Renderer assetRenderer;
	public string shaderName;

	void Start ()
	{
		if(assetRenderer != null && assetRenderer.material != null && ! string.IsNullOrEmpty(shaderName))
		{
			assetRenderer.material.shader = Shader.Find(shaderName);
		}
	}
}
