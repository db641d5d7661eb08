/*
 * Renders a character portrait for selection, with level, grade, attribute, an action badge and a
 * recommend marker. Its info button forwards the stored character through eventCharacterInfo.
 * Passing null, or a character without base data, hides the whole slot. The character's recommend
 * star score is cached for GetRecommendScore, while SetScore writes any given number into
 * labelScore.
 */
using System;
using UnityEngine;

public class UIObjectSlotEquipCharacter : MonoBehaviour
{
	public UITexture textureImage;

	[SerializeField]
	private UILabel labelLevel;

	[SerializeField]
	private UISprite spriteGrade;

	[SerializeField]
	private UISprite spriteGradeBack;

	[SerializeField]
	private UISprite spriteAttr;

	[SerializeField]
	private GameObject objBadge;

	[SerializeField]
	private UILabel labelScore;

	[SerializeField]
	private GameObject objRecommend;

	[SerializeField]
	private GameObject btnCharacterInfo;

	public Action<AccountGameCharacter> eventCharacterInfo;

	/// <summary>
	/// Stays at the last valid character when null or incomplete data hides the slot.
	/// </summary>
	private AccountGameCharacter m_accountCharacter;

	private int m_RecommednScore;

	private void Awake()
	{
		if (btnCharacterInfo != null)
		{
			UIEventListener.Get(btnCharacterInfo).onClick = OnClickFunction;
		}
	}

	public void SetData(AccountGameCharacter accoutcharacter)
	{
		if (accoutcharacter != null && accoutcharacter.BaseCharacterData != null)
		{
			m_accountCharacter = accoutcharacter;
			base.gameObject.SetActive(true);
			textureImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetCharThumbnailDirect(accoutcharacter.BaseCharacterData.Icon);
			labelLevel.text = Localization.Get("NumberLevel", accoutcharacter.Level);
			spriteGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[accoutcharacter.GradeLevel];
			spriteGrade.MakePixelPerfect();
			if (spriteGradeBack != null)
			{
				// The backdrop uses the character's own GradeMaxLevel.
				spriteGradeBack.spriteName = CommonDefine.CHAR_GRADE_SHADOW_ICON_NAMES[accoutcharacter.GradeMaxLevel];
				spriteGradeBack.MakePixelPerfect();
			}
			if (accoutcharacter.Attribute != 0)
			{
				spriteAttr.gameObject.SetActive(true);
				spriteAttr.spriteName = CommonDefine.ATTRIB_SMALL_ICON_NAMES[CommonDefine.GetAttributeImageIndex(accoutcharacter.Attribute)];
			}
			else
			{
				spriteAttr.gameObject.SetActive(false);
			}
			if (objBadge != null)
			{
				// The badge follows IsActionPossible and is optional.
				objBadge.SetActive(accoutcharacter.IsActionPossible);
			}
		}
		else
		{
			base.gameObject.SetActive(false);
		}
		// Handled outside the validity check, so the marker is also turned off when null hides the
		// slot.
		if (objRecommend != null)
		{
			objRecommend.SetActive((accoutcharacter != null) ? accoutcharacter.IsRecommend : false);
		}
		if (accoutcharacter != null)
		{
			// On null input the previously cached score is kept.
			m_RecommednScore = accoutcharacter.GetRecommendStarScore;
		}
	}

	private void OnClickFunction(GameObject go)
	{
		if (go == btnCharacterInfo)
		{
			Utility.SafeInvoke(eventCharacterInfo, m_accountCharacter);
		}
	}

	public int GetRecommendScore => m_RecommednScore;

    public void SetScore(int score)
	{
		labelScore.text = score.ToString();
	}
}
