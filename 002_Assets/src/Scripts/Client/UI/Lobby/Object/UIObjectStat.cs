/*
 * Shows one added-stat row: the name localized from ADDSTAT_TYPE_NAME, indexed by the stat type,
 * and the raw value. Clear hides both labels.
 */
using UnityEngine;

public class UIObjectStat : MonoBehaviour {

	[SerializeField]
	private UILabel labelStatName;

	[SerializeField]
	private UILabel labelStatValue;

	public void SetData(CommonDefine.AddEquipType type, int value)
	{
		labelStatName.gameObject.SetActive(true);
		labelStatName.text = Localization.Get(CommonDefine.ADDSTAT_TYPE_NAME[(int)type]);

		labelStatValue.gameObject.SetActive(true);
		labelStatValue.text = value.ToString();
	}

	public void Clear()
	{
		labelStatName.gameObject.SetActive(false);
		labelStatValue.gameObject.SetActive(false);
	}
}
