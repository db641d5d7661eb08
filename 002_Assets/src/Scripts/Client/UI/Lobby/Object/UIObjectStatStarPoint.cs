/*
 * Shows a character's star-point figure. It reads the Sing and HP added stats for the given effect
 * type, and optionally an item, then converts them with GetStarPointFromStat.
 */
using UnityEngine;

public class UIObjectStatStarPoint : MonoBehaviour
{
	[SerializeField]
	private UILabel labelStat;
	[SerializeField]
	private UILabel labelStarPoint;

	void Awake()
	{
		// The title text is set once here; SetData only changes the value label.
		labelStat.text = Localization.Get("StarValue");
	}

	public void SetData(AccountGameCharacter target_char, CommonDefine.StatEffType target_type)
	{
		// Item id 0 is passed when the caller gives no item.
		SetData(target_char, target_type, 0);
	}

	public void SetData(AccountGameCharacter target_char, CommonDefine.StatEffType target_type, int item_id)
	{
		labelStat.gameObject.SetActive(true);
		labelStarPoint.gameObject.SetActive(true);

		int sing = target_char.GetAddedStat(CommonDefine.AddEquipType.Sing, target_type, item_id);
		int hp = target_char.GetAddedStat(CommonDefine.AddEquipType.HP, target_type, item_id);

		int starPoint = AccountGameCharacter.GetStarPointFromStat(sing, hp);

		labelStarPoint.text = starPoint.ToString();
	}

	public void Clear()
	{
		labelStarPoint.gameObject.SetActive(false);
		labelStat.gameObject.SetActive(false);
	}
}
