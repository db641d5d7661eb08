/*
 * Lets the player choose which slot of a team a chosen character should take. The caller sets
 * SetTeamIndex and SetCharacterSrl before the panel opens. OnIn then fills one slot button per
 * entry the manager returns for that team, and locks the slot that already holds the character.
 * Picking a slot either swaps at once or, when the character is not in this team and the slot is
 * occupied, first opens the swap-compare popup, whose confirm calls back into the same swap
 * routine. The swap writes every slot back to the manager, raises eventSwap and eventEquip, and
 * closes the panel.
 */
using System;
using UnityEngine;

public class PanelPopupTeamJoinPosition : UIPopupPanel
{
	[SerializeField] private GameObject btnlClose;

	[SerializeField]
	private GameObject characterPosition;
	[SerializeField]
	private UIObjectSlotTeamBtn[] slotTeamBtn;
	[SerializeField]
	private GameObject[] objArrow;


	/// <summary>
	/// Raised with the team index after a swap is saved. OnOut clears it, so a caller must
	/// subscribe again each time it opens the panel.
	/// </summary>
	public Action<byte> eventSwap;

	public Action<long> eventEquip;
	private long m_characterSrl;
	private byte m_teamIndex;
	
	void Awake()
	{
		UIEventListener.Get(btnlClose).onClick = OnClickFunction;
	}
	
	protected override void OnIn(bool isFirstCall)
	{
		SetData();
	}

	protected override void OnOut()
	{
		base.OnOut();
		eventSwap = null;
		eventEquip = null;
	}

	private void SetData()
	{
		characterPosition.gameObject.SetActive(true);
		// The loop length comes from this array, so slotTeamBtn and objArrow need at least as many
		// entries as it returns.
		var accountCharacter = Singleton<AccountGameCharacterManager>.Instance.GetEquipGameCharacter(m_teamIndex);

		for (int i = 0, iMax = accountCharacter.Length; i < iMax; i++)
		{
			slotTeamBtn[i].SetData(i, accountCharacter[i]);
			slotTeamBtn[i].eventEquipSlot = OnEventEquipCharacter;
			// Empty slots stay selectable. Only the slot already holding m_characterSrl loses its
			// arrow and collider, so the character can't be placed onto its own position.
			bool isActive = true;
			if (accountCharacter[i] != null)
			{
				isActive = m_characterSrl != accountCharacter[i].CharacterSrl;
			}
			objArrow[i].SetActive(isActive);
			slotTeamBtn[i].collider.enabled = isActive;
		}
	}
    
	private void OnEventEquipCharacter(int equipNum, long selected_serial)
	{
		characterPosition.gameObject.SetActive(false);

		AccountGameCharacter currentCharacter;

		Singleton<AccountGameCharacterManager>.Instance.TryGetGameCharacterFromCharSrl(m_characterSrl, out currentCharacter);

		// Swaps directly when the moving character is already in this team, because the two just
		// trade places, or when the target slot is empty. Otherwise the compare popup is shown
		// first.
		if(currentCharacter.IsEquiped(m_teamIndex)|| slotTeamBtn[equipNum].GetAccountCharacter == null)
		{
			OnEventSwapCharacter(equipNum, slotTeamBtn[equipNum].GetAccountCharacter, currentCharacter);
		}
		else {
			AccountGameCharacter targetCharacter;

			Singleton<AccountGameCharacterManager>.Instance.TryGetGameCharacterFromCharSrl(selected_serial, out targetCharacter);

			var panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupTeamJoinSwap>("PanelPopupTeamJoinSwap");

			// prevCharacter is the occupant being replaced and nextCharacter is the one moving in,
			// matching the order of OnEventSwapCharacter's parameters.
			panel.SetData(equipNum, targetCharacter, currentCharacter);
			panel.eventSwapCharacter = OnEventSwapCharacter;
			UIPopupPanelManager.PlayPopup(panel);
		}
	}

	private void OnEventSwapCharacter(int slot_index, AccountGameCharacter prevChar, AccountGameCharacter nextChar)
	{

		// Finds the slot that nextChar holds now, compared by reference, and gives that slot
		// prevChar so the two trade places. Example: nextChar sits in slot 2 and target slot 0
		// holds A, so slot 2 gets A and slot 0 gets nextChar. If nextChar is not in the team,
		// swapIndex stays -1 and prevChar simply leaves the team.
		int swapIndex = -1;
		for (int i = 0, iMax = slotTeamBtn.Length; i < iMax; i++)
		{
			if (slotTeamBtn[i].GetAccountCharacter == nextChar)
			{
				swapIndex = i;
				break;
			}
		}
		if (swapIndex >= 0) {
			slotTeamBtn[swapIndex].SetData(swapIndex, prevChar);
		}

		slotTeamBtn[slot_index].SetData(slot_index, nextChar);
		// Runs after both slots are updated, so the manager receives the final layout.
		SaveTeamPostion();
		
		Utility.SafeInvoke<byte>(eventSwap, m_teamIndex);
		Utility.SafeInvoke<long>(eventEquip, nextChar.CharacterSrl);
		Out();
	}

	private void SaveTeamPostion()
	{
		// Writes every slot, passing -1 as the serial for an empty slot.
		for (int i = 0, iMax = slotTeamBtn.Length; i < iMax; i++)
		{
			if (slotTeamBtn[i].GetAccountCharacter != null)
			{
				Singleton<AccountGameCharacterManager>.Instance.Equip(m_teamIndex, i, slotTeamBtn[i].GetAccountCharacter.CharacterSrl);
			}
			else
			{
				Singleton<AccountGameCharacterManager>.Instance.Equip(m_teamIndex, i, -1);
			}
		}
	}

    private void OnClickFunction(GameObject go)
    {
        if(go == btnlClose)
        {
            Out();
        }
    }
    public byte SetTeamIndex
	{
		set { m_teamIndex = value; }
	}

	public long SetCharacterSrl {
		set { m_characterSrl = value; }
	}

}
