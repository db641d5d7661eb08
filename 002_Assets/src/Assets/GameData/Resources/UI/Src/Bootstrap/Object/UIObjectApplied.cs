/*
 * Shows an applied-effect badge with its remaining day count, and hides itself once the count
 * reaches zero.
 */
using UnityEngine;

public class UIObjectApplied : MonoBehaviour
{
	public UILabel labelApply = null;
	public UILabel labelRemainDay = null;
	public UILabel lableRemainCount = null;
	public UILabel labelDay = null;

	public void ShowData(int dayCount)
	{
		labelApply.text = Localization.Get("UIObjectApplied_Apply");
		labelRemainDay.text = Localization.Get("UIObjectApplied_RemainDay");
		lableRemainCount.text = Localization.Get("NumberMaxCount", dayCount);
		labelDay.text = Localization.Get("UIObjectApplied_Day");
	}

	public void RefreshRemainCount(int dayCount)
	{
		if(dayCount > 0)
		{
			gameObject.SetActive(true);

			// Counts above 999 are capped, so 1500 displays the same max-count text as 999.
			if(dayCount > 999)
			{
				lableRemainCount.text = Localization.Get("NumberMaxCount", 999);
			}
			else
			{
				// Counts from 1 to 999 are shown as plain numbers.
				lableRemainCount.text = dayCount.ToString();
			}
		}
		else
		{
			gameObject.SetActive(false);
		}
	}
}
