// Stands in for 2D Toolkit's sprite collections: tk2dSpriteCollectionData (named sprite definitions with their
// materials) and tk2dSpriteFromTexture, which builds a one-sprite collection from a texture for the sprite
// beside it.
using UnityEngine;

public class tk2dSpriteDefinition
{
	public string name;
	public Material material;
	public Material materialInst;
}

public class tk2dSpriteCollectionData : MonoBehaviour
{
	public tk2dSpriteDefinition[] spriteDefinitions = new tk2dSpriteDefinition[0];

	public int GetSpriteIdByName(string name)
	{
		for (int i = 0; i < spriteDefinitions.Length; ++i)
		{
			if (spriteDefinitions[i].name == name)
				return i;
		}
		return -1;
	}
}

public class tk2dSpriteFromTexture : MonoBehaviour
{
	public Texture texture;

	tk2dSpriteCollectionData m_collection;

	public tk2dSpriteCollectionData SpriteCollectionData { get { return m_collection; } }

	// tk2d requires a sprite beside it.
	public tk2dBaseSprite Sprite
	{
		get
		{
			tk2dBaseSprite sprite = GetComponent<tk2dBaseSprite>();
			if (sprite == null)
				sprite = gameObject.AddComponent<tk2dSprite>();
			return sprite;
		}
	}

	public void ForceBuild()
	{
		if (m_collection == null)
			m_collection = gameObject.AddComponent<tk2dSpriteCollectionData>();

		if (texture == null)
		{
			m_collection.spriteDefinitions = new tk2dSpriteDefinition[0];
		}
		else
		{
			Material material = new Material(Shader.Find("tk2d/BlendVertexColor"));
			material.SetTexture("_MainTex", texture);
			tk2dSpriteDefinition def = new tk2dSpriteDefinition();
			def.name = texture.name;
			def.material = material;
			def.materialInst = material;
			m_collection.spriteDefinitions = new tk2dSpriteDefinition[] { def };
		}

		tk2dBaseSprite sprite = Sprite;
		sprite.Collection = m_collection;
		sprite.SetSprite(0);
		sprite.ForceBuild();
	}
}
