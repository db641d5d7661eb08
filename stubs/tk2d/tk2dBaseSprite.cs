// Stands in for 2D Toolkit's sprites: tk2dBaseSprite, tk2dSprite and tk2dRhombusSprite keep their sprite (an id
// in their sprite collection), color, alpha and scale; no mesh is built.
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour, tk2dRuntime.ISpriteCollectionForceBuild
{
	public tk2dSpriteCollectionData Collection;
	public int spriteId;
	public Color color = Color.white;
	public float finalAlpha = 1f;
	public Vector3 scale = Vector3.one;

	// -1 when the collection has no sprite of that name (or, its art missing, there is no collection).
	public int GetSpriteIdByName(string name)
	{
		return (Collection != null) ? Collection.GetSpriteIdByName(name) : -1;
	}

	public void SetSprite(int newSpriteId)
	{
		spriteId = newSpriteId;
	}

	public bool SetSprite(string spriteName)
	{
		int id = GetSpriteIdByName(spriteName);
		if (id >= 0)
			SetSprite(id);
		return id >= 0;
	}

	public bool UsesSpriteCollection(tk2dSpriteCollectionData spriteCollection)
	{
		return Collection == spriteCollection;
	}

	// Builds the mesh from the current state: nothing is drawn here.
	public void ForceBuild()
	{
	}
}

public class tk2dSprite : tk2dBaseSprite
{
}

// The project's rhombus sprite (a long note's line), whose two ends are scaled separately.
public class tk2dRhombusSprite : tk2dBaseSprite
{
	public float startScale = 1f;
	public float endScale = 1f;

	public void SetScale(float start, float end)
	{
		startScale = start;
		endScale = end;
	}
}
