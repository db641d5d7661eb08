/*
 * Fills the stat block of the scout popup from one account character: name, level, stats, grade
 * and attribute icons, plus a gain message that depends on whether the character is new and on the
 * exp count.
 */
using UnityEngine;
using BaseCommon;

public class PanelPopupScoutSceneStat : MonoBehaviour
{
	[SerializeField]
	private UILabel			labelName;
	[SerializeField]
	private UISprite		spriteAttr;
	[SerializeField]
	private UISprite		spriteGrade;
	[SerializeField]
	private UISprite		spriteGradeShadow;
	[SerializeField]
	private UIObjectSimpleCharStat	scriptCharStat;
	[SerializeField]
	private UILabel			labelGetChar;
	[SerializeField]
	private UILabel			labelGetSoul;
	[SerializeField]
	private UILabel			labelCurrentLevel;
	[SerializeField]
	private GameObject		objNew;
	[SerializeField]
	private GameObject		objLevelUp;
	public void SetData(AccountGameCharacter scoutCharacter, bool is_new_scouted, int expCount)
	{
		BaseCharacter baseChar = scoutCharacter.BaseCharacterData;

		// The level-up marker and the exp wording appear only when expCount exceeds 10, so the
		// calling popup's default of 10 shows neither. A new character hides the marker again in
		// the branch below.
		objLevelUp.SetActive(expCount > 10);
		objNew.SetActive(is_new_scouted);

		if (!is_new_scouted)
		{
			if (expCount > 10)
			{
				labelGetSoul.text = Localization.Get("ScoutTitleGainSoulExp", baseChar.Name, baseChar.CharSoulCount, expCount);
			}
			else
			{
				labelGetSoul.text	= Localization.Get("ScoutTitleGainSoul", baseChar.Name, baseChar.CharSoulCount);
			}
			labelGetChar.text	= string.Empty;
		}
		else
		{
			labelGetChar.text	= Localization.Get("ScoutTitleGainChar");
			labelGetSoul.text	= string.Empty;
			objLevelUp.SetActive(false);
		}
		labelCurrentLevel.text	= Localization.Get("NumberLevel", scoutCharacter.Level);
		//stat
		scriptCharStat.SetData(scoutCharacter);
		//grade
		spriteGrade.spriteName		= CommonDefine.CHAR_GRADE_ICON_NAMES[baseChar.GradeMin];
		// The solid grade icon takes its name from GradeMin and the shadow icon from GradeMax, and
		// both values index name tables, so grades must be valid indexes there.
		spriteGrade.MakePixelPerfect();
		spriteGradeShadow.spriteName= CommonDefine.CHAR_GRADE_SHADOW_ICON_NAMES[baseChar.GradeMax];
		spriteGradeShadow.MakePixelPerfect();
		//name
		labelName.text				= baseChar.Name;
		CommonDefine.AddEquipType atri = Singleton<AccountGameCharacterManager>.Instance.GetCharacterAttribute(baseChar.Id);
		spriteAttr.spriteName	= CommonDefine.ATTRIB_ICON_NAMES[CommonDefine.GetAttributeImageIndex(atri)];
	}
}
