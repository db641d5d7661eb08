/*
 * Slot for a character not yet owned, showing soul-piece progress toward the grade requirement.
 * When collected souls reach the requirement, the gauge and count are replaced by a get button.
 * That button raises eventGetCharacter with the character serial, while the profile button raises
 * eventProfileSelect with the whole character. Clear drops both subscribers and the stored data,
 * so a reused slot cannot fire for a previous character.
 */
using System;
using UnityEngine;

public class UIObjectSlotNotPossessCharacter : MonoBehaviour
{
	public GameObject btnGet;

	public GameObject btnProfile;

	public UITexture textureImage;

	public UISprite spriteSoulIcon;

	public UISprite spriteSoulGuage;

	public UILabel labelPieceNum;

	public UISprite spriteGrade;

	public UISprite spriteGradeShadow;

	public UISprite spriteAttr;

	public GameObject objRecommend;

	public Action<long> eventGetCharacter;

	public Action<AccountGameCharacter> eventProfileSelect;

	private AccountGameCharacter m_accountCharacter;

	private long m_CharacterSrl;

	private void Awake()
	{
		UIEventListener.Get(btnGet).onClick = OnClickFunction;
		UIEventListener.Get(btnProfile).onClick = OnClickFunction;
	}

	public void Clear()
	{
		eventGetCharacter = null;
		eventProfileSelect = null;
		m_accountCharacter = null;
		textureImage.mainTexture = null;
		m_CharacterSrl = 0L;
	}

	public void SetData(AccountGameCharacter accoutcharacter)
	{
		int soulCount = accoutcharacter.SoulCount;
		// The required number of souls depends on the base data's soul key and the character's
		// current grade level.
		int gradeUpgradeSoulNum = MonoSingleton<XtsDataManager>.Instance.GetGradeUpgradeSoulNum(accoutcharacter.BaseCharacterData.SoulNumKey, accoutcharacter.GradeLevel);
		m_accountCharacter = accoutcharacter;
		textureImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetCharThumbnailDirect(accoutcharacter.BaseCharacterData.Icon);
		labelPieceNum.text = Localization.Get("NumberCurMax", soulCount, gradeUpgradeSoulNum);
		spriteSoulGuage.fillAmount = GetSoul01(soulCount, gradeUpgradeSoulNum);
		// GetSoul01 clamps to 1, so any count at or above the requirement gives exactly 1f. For
		// example, 30 of 30 and 45 of 30 both show the get button.
		if (spriteSoulGuage.fillAmount == 1f)
		{
			spriteSoulGuage.gameObject.SetActive(false);
			labelPieceNum.gameObject.SetActive(false);
			btnGet.SetActive(true);
		}
		else
		{
			spriteSoulGuage.gameObject.SetActive(true);
			labelPieceNum.gameObject.SetActive(true);
			btnGet.SetActive(false);
		}
		spriteGrade.gameObject.SetActive(true);
		// Unowned characters show the base data's minimum grade, with the maximum grade as the
		// shadow.
		spriteGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[accoutcharacter.BaseCharacterData.GradeMin];
		spriteGrade.MakePixelPerfect();
		spriteGradeShadow.gameObject.SetActive(true);
		spriteGradeShadow.spriteName = CommonDefine.CHAR_GRADE_SHADOW_ICON_NAMES[accoutcharacter.BaseCharacterData.GradeMax];
		spriteGradeShadow.MakePixelPerfect();
		if (accoutcharacter.Attribute != 0)
		{
			spriteAttr.gameObject.SetActive(true);
			spriteAttr.spriteName = CommonDefine.ATTRIB_SMALL_ICON_NAMES[CommonDefine.GetAttributeImageIndex(accoutcharacter.Attribute)];
		}
		else
		{
			spriteAttr.gameObject.SetActive(false);
		}
		m_CharacterSrl = accoutcharacter.CharacterSrl;
		if (objRecommend != null)
		{
			if (accoutcharacter.IsRecommend)
			{
				objRecommend.SetActive(true);
			}
			else
			{
				objRecommend.SetActive(false);
			}
		}
	}

	private float GetSoul01(int cur, int max)
	{
		// A requirement of 0 counts as full, avoiding division by zero and showing the get button.
		if (max == 0)
		{
			return 1f;
		}
		return Mathf.Clamp01((float)cur / (float)max);
	}

	private void OnClickFunction(GameObject go)
	{
		if (go == btnGet)
		{
			Utility.SafeInvoke(eventGetCharacter, m_CharacterSrl);
		}
		else if (go == btnProfile)
		{
			Utility.SafeInvoke(eventProfileSelect, m_accountCharacter);
		}
	}
}
