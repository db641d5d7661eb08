using UnityEngine;

/// <summary>
/// VIP 전체 혜택표의 한 칸: 등급 하나의 혜택 값. 내 VIP 등급이 닿은 칸은 밝게 보인다.
/// </summary>
public class UIObjectVipValue : MonoBehaviour
{
	public UILabel labelValue;

	private Color m_NotVipValue = new Color(1f, 1f, 1f, 100 / 255f);
	private Color m_ActiveVipValue = Color.white;

	public void SetData(int effectCount, int effectType, int vipGrade, int id)
	{
		if (effectCount == 0)
		{
			labelValue.text = Localization.Get("GameCharacterAttribute_None");
		}
		else if (effectType == 3)
		{
			labelValue.text = Localization.Get("TIME_MIN", effectCount / 60);
		}
		else if (effectType == 5)
		{
			labelValue.text = Localization.Get("TIME_HOUR", effectCount / 3600);
		}
		else
		{
			labelValue.text = CommonDefine.GetVipAchieve(effectType) ?
				Localization.Get("NumberPercent", effectCount * 0.01f) :
				Localization.Get("Number", effectCount);
		}

		labelValue.color = (vipGrade <= Singleton<AccountManager>.Instance.GetVipGrade) ? m_ActiveVipValue : m_NotVipValue;
	}
}
