/*
 * Fills one row of two VIP benefit columns, each with a description and a value, using the same
 * logic for both. Type 3 values are shown as whole minutes and type 5 as whole hours. Types
 * flagged by CommonDefine.GetVipAchieve are shown as a percent of value × 0.01, and all other
 * types as plain numbers. Nonzero values are drawn at full alpha. A zero value with a description
 * shows the "none" text dimmed.
 */
using UnityEngine;

public class UIObjectVIPInfoSlot : MonoBehaviour 
{
	public UILabel labelVipText0;
	public UILabel labelVipValue0;
	public UILabel labelVipText1;
	public UILabel labelVipValue1;

	/// <summary>
	/// An alpha of 100/255, about 0.39, dims a column against m_ActiveVipValue.
	/// </summary>
	private Color m_NotVipValue = new Color(255, 255, 255, 100/255f);
	private Color m_ActiveVipValue = new Color(255, 255, 255, 255);

	public void SetData(string firstVipDesc, float firstVipValue, string secondVipDesc, float secondVipValue, int fistVipType, int secondVipType)
	{
        labelVipText0.text = firstVipDesc;
        labelVipText1.text = secondVipDesc;
		if(firstVipValue != 0)
		{
            if (fistVipType == 3 || fistVipType == 5)
            {
                if (fistVipType == 3)
                {
                    // Integer division truncates, e.g. 150 becomes 2 minutes.
                    labelVipValue0.text = Localization.Get("TIME_MIN", (int)firstVipValue / 60);
                }
                else
                {
                    // E.g. 7200 becomes 2 hours, and 5400 becomes 1.
                    labelVipValue0.text = Localization.Get("TIME_HOUR", (int)firstVipValue / 3600);
                }
            }
            else
            {
			    labelVipValue0.text = 
                    CommonDefine.GetVipAchieve(fistVipType) ?
                    Localization.Get("NumberPercent", firstVipValue*0.01f) :
                    Localization.Get("Number", firstVipValue);
            }
			
			labelVipValue0.color = m_ActiveVipValue;
            labelVipText0.color = m_ActiveVipValue;
		}
		else if (!string.IsNullOrEmpty(firstVipDesc))
		{
			labelVipValue0.text = Localization.Get("GameCharacterAttribute_None");

			labelVipValue0.color = m_NotVipValue;
            labelVipText0.color = m_NotVipValue;
        }

		if(secondVipValue != 0)
		{
            if (secondVipType == 3 || secondVipType == 5)
            {
                if (secondVipType == 3)
                {
                    labelVipValue1.text = Localization.Get("TIME_MIN", (int)secondVipValue / 60);
                }
                else
                {
                    labelVipValue1.text = Localization.Get("TIME_HOUR", (int)secondVipValue / 3600);
                }
            }
            else
            {
			    labelVipValue1.text = 
                CommonDefine.GetVipAchieve(secondVipType) ?
                    Localization.Get("NumberPercent", secondVipValue * 0.01f) : 
                    Localization.Get("Number", secondVipValue);
            }
			labelVipValue1.color = m_ActiveVipValue;
            labelVipText1.color = m_ActiveVipValue;
		}
		else if(! string.IsNullOrEmpty(secondVipDesc))
		{
			labelVipValue1.text = Localization.Get("GameCharacterAttribute_None");
			labelVipValue1.color = m_NotVipValue;
            labelVipText1.color = m_NotVipValue;
        }
	}
}
