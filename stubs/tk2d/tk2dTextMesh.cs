// Stands in for 2D Toolkit's tk2dTextMesh: keeps its text, color and alpha; Commit builds no mesh.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text = string.Empty;
	public Color color = Color.white;
	public float finalAlpha = 1f;

	// Applies the pending text and color to the mesh: nothing is drawn here.
	public void Commit()
	{
	}
}
