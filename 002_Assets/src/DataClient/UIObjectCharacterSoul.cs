/*
 * Shows a character's soul count, the souls needed to reach the next grade, and optionally the
 * thumbnail, name and grade icons. The character passed in is remembered, so the parameterless
 * SetData can redraw it after its data changes. Widgets other than the soul label and gauge are
 * skipped when they are not assigned.
 */
using UnityEngine;

public class UIObjectCharacterSoul : MonoBehaviour
{
	public UITexture texSoulIcon;

	public UILabel labelSoul;

	public UISprite spriteSoul;

	public UILabel labelName;

	public UISprite spriteGrade;

	public UISprite spriteGradeShadow;

	private AccountGameCharacter _target;

	/// <summary>
	/// Does nothing until a character has been set at least once.
	/// </summary>
	public void SetData()
	{
		if (this._target != null)
		{
			this.SetData(this._target);
		}
	}

	public void SetData(AccountGameCharacter accountGameCharacter)
	{
		this._target = accountGameCharacter;
		if (this.texSoulIcon != null)
		{
			this.texSoulIcon.mainTexture = MonoSingleton<ResourceManager>.Instance.GetCharThumbnailDirect(accountGameCharacter.BaseCharacterData.Icon);
		}
		int num = accountGameCharacter.SoulCount;
		int gradeUpgradeSoulNum = MonoSingleton<XtsDataManager>.Instance.GetGradeUpgradeSoulNum(accountGameCharacter.BaseCharacterData.SoulNumKey, accountGameCharacter.GradeLevel);
		// At max grade, or when wake-up is possible, only the current count is shown, wrapped in
		// the "Max_Soul" text. Otherwise the label shows the current count against the required
		// count.
		if (accountGameCharacter.IsMaxGrade || accountGameCharacter.IsWakeUpPossible)
		{
			this.labelSoul.text = Localization.Get("Max_Soul", new object[]
			{
				Localization.Get("Number", new object[]
				{
					num
				})
			});
		}
		else
		{
			this.labelSoul.text = Localization.Get("NumberCurMax", new object[]
			{
				num,
				gradeUpgradeSoulNum
			});
		}
		// The gauge uses the same ratio in both cases. With a required count of 0 it shows as
		// full.
		this.spriteSoul.fillAmount = this.GetSoul01(num, gradeUpgradeSoulNum);
		if (this.labelName != null)
		{
			this.labelName.text = accountGameCharacter.CharacterName;
		}
		if (this.spriteGrade != null)
		{
			this.spriteGrade.spriteName = CommonDefine.CHAR_GRADE_ICON_NAMES[accountGameCharacter.GradeLevel];
			this.spriteGrade.MakePixelPerfect();
		}
		if (this.spriteGradeShadow != null)
		{
			this.spriteGradeShadow.spriteName = CommonDefine.CHAR_GRADE_SHADOW_ICON_NAMES[accountGameCharacter.BaseCharacterData.GradeMax];
			this.spriteGradeShadow.MakePixelPerfect();
		}
	}

	/// <summary>
	/// Clamps cur/max to 0..1 and treats a max of 0 as full. For example, 12 of 40 gives 0.3.
	/// </summary>
	private float GetSoul01(int cur, int max)
	{
		if (max == 0)
		{
			return 1f;
		}
		return Mathf.Clamp01((float)cur / (float)max);
	}

	/// <summary>
	/// Removes only the thumbnail texture. The labels and sprites keep their last values.
	/// </summary>
	public void Clear()
	{
		if (this.texSoulIcon != null)
		{
			this.texSoulIcon.mainTexture = null;
		}
	}
}
