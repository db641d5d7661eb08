/*
 * Fills one character slot in a team-join list from an AccountGameCharacter and reports that
 * character's serial when clicked. SetData clears the selection marker, loads the thumbnail and
 * level, shows grade and attribute icons only for active characters, and stores CharacterSrl. A
 * click on this object passes that serial to eventSelectCharacter and plays selectAudioClip.
 * IsSelect only toggles the marker.
 */
using System;
using UnityEngine;
using BaseCommon;

public class UIObjectSlotTeamJoinCharacter : MonoBehaviour
{
	public UITexture textureImage;
	public UISprite spriteGrade;
	public UILabel labelLevel;
	public UILabel labelEnchant;
	public UISprite spriteAttrs;
	public GameObject objSelect;

	public AudioClip selectAudioClip;

	public Action<long> eventSelectCharacter;

	/// <summary>
	/// Stays 0 until SetData runs, so a click before that reports 0.
	/// </summary>
	private long m_characterSrl = 0;

	void Awake() 
	{
		UIEventListener.Get(gameObject).onClick = OnClickFunction;
	}

	public void SetData(AccountGameCharacter accoutcharacter)
	{
		objSelect.SetActive(false);
		textureImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetCharThumbnailDirect(accoutcharacter.BaseCharacterData.Icon);
		labelLevel.text = Localization.Get("NumberLevel", accoutcharacter.Level);

		if(accoutcharacter.IsActive)
		{
			spriteGrade.gameObject.SetActive(true);
			// GradeLevel is cast and used directly as the index into the grade icon name array.
			spriteGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[(int)accoutcharacter.GradeLevel];
			spriteGrade.MakePixelPerfect();

			// Attribute NONE hides the small attribute icon; any other attribute is mapped to its
			// icon through GetAttributeImageIndex.
			if(accoutcharacter.Attribute != CommonDefine.AddEquipType.NONE)
			{
				spriteAttrs.gameObject.SetActive(true);
				spriteAttrs.spriteName = CommonDefine.ATTRIB_SMALL_ICON_NAMES[CommonDefine.GetAttributeImageIndex(accoutcharacter.Attribute)];
			}
			else
			{
				spriteAttrs.gameObject.SetActive(false);
			}
		}
		else
		{
			spriteGrade.gameObject.SetActive(false);
			spriteAttrs.gameObject.SetActive(false);
		}

		m_characterSrl = accoutcharacter.CharacterSrl;
	}

	public void OnClickFunction(GameObject go)
	{
		// Listeners attached to other objects can share this handler, so only clicks on the slot
		// itself count.
		if(go == gameObject)
		{
			Utility.SafeInvoke<long>(eventSelectCharacter, m_characterSrl);

			MonoSingleton<AudioManager>.Instance.PlayAudioClip(selectAudioClip);
		}
	}

	public long GetCharacterSrl
	{
		get
		{
			return m_characterSrl;
		}
	}

	public void IsSelect(bool isSelect)
	{
		objSelect.SetActive(isSelect);
	}
}
