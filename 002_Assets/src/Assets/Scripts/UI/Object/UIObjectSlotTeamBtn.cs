/*
 * Team slot button that passes its character to a UIObjectSlotEquipCharacter display and keeps the
 * slot index and character for clicks. A click raises eventEquipSlot with the index and the
 * character's serial, or 0 for an empty slot. SetData also turns off the optional selected and
 * will-be-target markers.
 */
using System;
using UnityEngine;

public class UIObjectSlotTeamBtn : MonoBehaviour
{
	[SerializeField]
	private UIObjectSlotEquipCharacter slotEquipCharacter;

	[HideInInspector]
	public Action<int, long> eventEquipSlot;
	[SerializeField]
	private GameObject objWillBeTarget;
	[SerializeField]
	private GameObject objSelected;

	int m_slotIndex = 0;
	AccountGameCharacter m_accountcharacter;


	void Awake()
	{
		UIEventListener.Get(this.gameObject).onClick = OnClickFunction;
	}
	public void SetData(int slot_index, AccountGameCharacter accountcharacter)
	{
		m_slotIndex = slot_index;
		m_accountcharacter = accountcharacter;

		slotEquipCharacter.SetData(m_accountcharacter);

        if (objSelected != null)
    		objSelected.SetActive(false);

        if (objWillBeTarget != null)
    		objWillBeTarget.SetActive(false);
	}
	void OnClickFunction(GameObject go)
	{
		if (go == this.gameObject)
		{
			Utility.SafeInvoke(eventEquipSlot, m_slotIndex, m_accountcharacter!=null? m_accountcharacter.CharacterSrl : 0);

			// Calls SetTutorial with CLICK_COMPLETE only when a tutorial manager exists and its
			// current must step is already CLICK_COMPLETE.
			if (MonoSingleton<TutorialManager>.Instance_noneCreate != null && MonoSingleton<TutorialManager>.Instance.CurrentMustStep == TutorialManager.TUTO_MUST_STEP.CLICK_COMPLETE)
				MonoSingleton<TutorialManager>.Instance.SetTutorial(TutorialManager.TUTO_MUST_STEP.CLICK_COMPLETE);
		}
	}
	public void SetSelected(bool is_selected)
	{
		objSelected.SetActive(is_selected);
	}
	/// <summary>
	/// Unlike SetData, this and SetSelected do not null-check their marker objects.
	/// </summary>
	public void SetWillBeTargetEffect(bool enable)
	{
		objWillBeTarget.SetActive(enable);
	}
	public AccountGameCharacter GetAccountCharacter
	{
		get { return m_accountcharacter; }
	}

}
