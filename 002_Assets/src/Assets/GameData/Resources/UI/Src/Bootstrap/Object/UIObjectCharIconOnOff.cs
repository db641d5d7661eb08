/*
 * Character icon that marks whether a character is equipped in the given team, owned, or not
 * owned. Activate resolves the state from account data, or, with no data, from the base character
 * table. It records the character serial only for equipped or owned characters, and
 * IsSlotActivated tests that serial against zero.
 */
using UnityEngine;

public class UIObjectCharIconOnOff : UIObjectCharIconAttrib
{
	private enum EquipState
	{
		None,
		Equiped,
		Have,
		NotHave
	}

	public GameObject objEquiped;
	public GameObject objNotHave;

	private long m_targetSrl = 0;
	public bool IsSlotActivated{ get{ return 0 < m_targetSrl; } }
	public long CharSrl { get { return m_targetSrl; } }

	public void Activate(byte team_index, int char_id, AccountGameCharacter char_data)
	{
		// Reset first, so a character that is not owned or has no data leaves the slot inactive.
		m_targetSrl = 0;

		if(char_data != null)
		{
			Activate(char_data.Attribute, char_data.BaseCharacterData.Icon);
			
			if(char_data.IsEquiped(team_index) == true)
			{
				m_targetSrl = char_data.CharacterSrl;
				SetState(EquipState.Equiped);
			}
			else if(char_data.IsActive == true)
			{
				m_targetSrl = char_data.CharacterSrl;
				SetState(EquipState.Have);
			}
			else
			{
				SetState(EquipState.NotHave);
			}
		}
		else
		{
			BaseCommon.BaseCharacter bc;
			MonoSingleton<XtsDataManager>.Instance.TryGetBaseCharacter(char_id, out bc);
			// When the lookup fails, no icon is set, but the not-owned mark still shows.
			if(bc != null)
				Activate(CommonDefine.AddEquipType.None, bc.Icon);
			
			SetState(EquipState.NotHave);
		}
	}

	public override void Clear()
	{
		base.Clear();

		SetState(EquipState.None);
	}

	private void SetState(EquipState state)
	{
		switch(state)
		{
		case EquipState.Equiped:
			objEquiped.SetActive(true);
			objNotHave.SetActive(false);
			break;
		case EquipState.Have:
			objEquiped.SetActive(false);
			objNotHave.SetActive(false);
			break;
		case EquipState.NotHave:
			objNotHave.SetActive(true);
			objEquiped.SetActive(false);
			break;
		default:
			objEquiped.SetActive(false);
			objNotHave.SetActive(false);
			break;
			
		}
	}
}
