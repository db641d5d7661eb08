/*
 * Displays a friend's preset character: name, level, a level-band icon, grade sprites and full
 * character art. The art arrives asynchronously in two parts. LoadImage builds a new material with
 * the color texture and applies per-character position and size. LoadImageAlpha then writes the
 * alpha texture into that material, so it relies on LoadImage having run first. While enabled,
 * every change to spriteGrade resizes it and resets its left anchor offset.
 */
using UnityEngine;

public class UIObjectSlotFriendCharacter : MonoBehaviour
{
	public UITexture textureImage;

	public UILabel labelCharacterName;

	public UILabel labelCharacterLv;

	public UISprite spriteGrade;

	public UISprite spriteShadow;

	public UISprite spriteLevel;

	private void OnEnable()
	{
		// Runs after each sprite change, so any later grade sprite assignment gets the same resize
		// and anchor reset.
		spriteGrade.onChange += spriteChanged;
	}

	private void OnDisable()
	{
		spriteGrade.onChange -= spriteChanged;
	}

	private void spriteChanged()
	{
		spriteGrade.MakePixelPerfect();
		spriteGrade.leftAnchor.absolute = 0;
	}

	public void SetData(RCommon.CharacterPresetInfo presstinfo)
	{
		// The art stays hidden until LoadImage shows it, so an unknown character key leaves no
		// image.
		textureImage.gameObject.SetActive(false);
		XtsDataManager instance = MonoSingleton<XtsDataManager>.Instance;
		int charKey = presstinfo.CharacterKey;
		BaseCommon.BaseCharacter value= null;
		if (instance.TryGetBaseCharacter(charKey, out value))
		{
			labelCharacterName.text = value.Name;
			labelCharacterLv.text = presstinfo.Level.ToString();
			// Level band is level / 10 + 1, capped at 10; for example, level 37 gives IconLV4 and
			// level 120 gives IconLV10.
			spriteLevel.spriteName = $"IconLV{Mathf.Min(10, presstinfo.Level / 10 + 1)}";
			MonoSingleton<ResourceManager>.Instance.GetGameCharacter(value.Asset, LoadImage, LoadImageAlpha);
			// The grade sprite ends up with the normal grade icon from the second assignment
			// below. The shadow sprite shows the base character's GradeMin.
			spriteGrade.spriteName = CommonDefine.CHAR_GRADE_SHADOW_ICON_NAMES[presstinfo.Grade];
			spriteGrade.MakePixelPerfect();
			spriteShadow.spriteName = CommonDefine.CHAR_GRADE_SHADOW_ICON_NAMES[value.GradeMin];
			spriteShadow.MakePixelPerfect();
			spriteGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[presstinfo.Grade];
			spriteGrade.MakePixelPerfect();
			spriteGrade.leftAnchor.absolute = 0;
		}
		else if (instance.TryGetBaseCharacter(charKey, out value))
		{
			labelCharacterName.text = value.Name;
			labelCharacterLv.text = presstinfo.Level.ToString();
			MonoSingleton<ResourceManager>.Instance.GetGameCharacter(value.Asset, LoadImage, LoadImageAlpha);
			spriteGrade.spriteName = CommonDefine.CHAR_GRADE_SHADOW_ICON_NAMES[presstinfo.Grade];
			spriteGrade.MakePixelPerfect();
			spriteShadow.spriteName = CommonDefine.CHAR_GRADE_SHADOW_ICON_NAMES[value.GradeMax];
			spriteShadow.MakePixelPerfect();
			spriteGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[presstinfo.Grade];
			spriteGrade.MakePixelPerfect();
			spriteGrade.leftAnchor.absolute = 0;
		}
		else
		{
			textureImage.gameObject.SetActive(false);
		}
	}

	public void Clear()
	{
		// Cancels both pending art callbacks so neither lands on this slot afterwards.
		MonoSingleton<ResourceManager>.Instance.CancelReserve(LoadImage);
		MonoSingleton<ResourceManager>.Instance.CancelReserve(LoadImageAlpha);
	}

	private void LoadImage(Object _obj)
	{
		Texture texture = (Texture)(object)_obj;
		textureImage.gameObject.SetActive(true);
		// A new material is created on each load, with a shader that takes a color texture and a
		// separate alpha texture.
		Material material = new Material(Shader.Find("ETC+Alpha/Unlit/Transparent Colored (R) 1"));
		material.SetTexture("_MainTex", texture);
		textureImage.material = material;
		// The texture name is mapped back to a character id for layout data; without an id the art
		// keeps its current position and size.
		int? id = MonoSingleton<XtsDataManager>.Instance.GetCharacterId(texture.name);
		if (id.HasValue)
		{
			MonoSingleton<XtsDataManager>.Instance.GetCharacterArtData(id.Value, out var x, out var y, out var width, out var height);
			textureImage.transform.localPosition = new Vector3(x, y, 0f);
			textureImage.width = width;
			textureImage.height = height;
		}
	}

	private void LoadImageAlpha(Object _obj)
	{
		Texture texture = (Texture)(object)_obj;
		textureImage.material.SetTexture("_AlphaTex", texture);
	}
}
