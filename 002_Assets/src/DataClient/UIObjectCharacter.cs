/*
 * Shows one account character's name, level, experience, grade and attribute icons, and asset
 * image on a single view. SetData takes a character and refreshes every widget. Level, experience
 * and image widgets are skipped when their reference is not assigned. ChangeCharImage and Clear
 * act only on the image loader.
 */
using System;
using UnityEngine;

public class UIObjectCharacter : MonoBehaviour
{
	[SerializeField]
	private UISprite sprAttrib;

	[SerializeField]
	private UILabel labelLevel;

	[SerializeField]
	private UISprite sprCurrGrade;

	[SerializeField]
	private UISprite sprMaxGrade;

	[SerializeField]
	private UILabel labelName;

	[SerializeField]
	private UISprite sprExpGauge;

	[SerializeField]
	private UILabel labelExp;

	[SerializeField]
	private UIObjectImageFromAsset scriptImage;

	public void SetData(AccountGameCharacter data)
	{
		labelName.text = data.CharacterName;
		if (labelLevel != null)
		{
			labelLevel.text = Localization.Get("NumberLevel", new object[]
			{
				data.Level
			});
		}
		if (sprExpGauge != null)
		{
			// Exp01 is used as a 0..1 fraction. It drives the gauge fill directly and is
			// multiplied by 100 for the label, so 0.375 is passed to the format as 37.5.
			sprExpGauge.fillAmount = data.Exp01;
		}
		if (labelExp != null)
		{
			labelExp.text = Localization.Get("NumberPercent00", new object[]
			{
				data.Exp01 * 100f
			});
		}
		// Both branches show the current grade, the maximum-grade shadow and the attribute icon.
		// They differ only in where the current grade comes from: the character's own GradeLevel
		// when active, or the base data's GradeMin when not.
		if (data.IsActive)
		{
			sprCurrGrade.gameObject.SetActive(true);
			sprCurrGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[data.GradeLevel];
			sprCurrGrade.MakePixelPerfect();
			sprMaxGrade.gameObject.SetActive(true);
			sprMaxGrade.spriteName = CommonDefine.CHAR_GRADE_SHADOW_ICON_NAMES[data.BaseCharacterData.GradeMax];
			sprMaxGrade.MakePixelPerfect();
			// The attribute icon is shown only when the character has an attribute. The enum is
			// first mapped through GetAttributeImageIndex to get the index into the icon-name
			// table.
			if (data.Attribute != CommonDefine.AttributeName.none)
			{
				sprAttrib.gameObject.SetActive(true);
				sprAttrib.spriteName = CommonDefine.ATTRIB_ICON_NAMES[(int)CommonDefine.GetAttributeImageIndex(data.Attribute)];
			}
			else
			{
				sprAttrib.gameObject.SetActive(false);
			}
		}
		else
		{
			sprCurrGrade.gameObject.SetActive(true);
			sprCurrGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[data.BaseCharacterData.GradeMin];
			sprCurrGrade.MakePixelPerfect();
			sprMaxGrade.gameObject.SetActive(true);
			sprMaxGrade.spriteName = CommonDefine.CHAR_GRADE_SHADOW_ICON_NAMES[data.BaseCharacterData.GradeMax];
			sprMaxGrade.MakePixelPerfect();
			if (data.Attribute != CommonDefine.AttributeName.none)
			{
				sprAttrib.gameObject.SetActive(true);
				sprAttrib.spriteName = CommonDefine.ATTRIB_ICON_NAMES[(int)CommonDefine.GetAttributeImageIndex(data.Attribute)];
			}
			else
			{
				sprAttrib.gameObject.SetActive(false);
			}
		}
		if (scriptImage != null)
		{
			scriptImage.LoadImage(data.CharacterAssetImage);
		}
	}

	public void ChangeCharImage(string iamge_name)
	{
		scriptImage.LoadImage(iamge_name);
	}

	public void Clear()
	{
		scriptImage.Clear();
	}
}
