/*
 * Shows the register reward: one character card per equipped character of the preset team at
 * CommonDefine.myroom_preset_slot_index, plus gold and cash amounts from GetRegisterReward. Cards
 * are cloned from the slotcharacter template into gridCharacterReward. Pressing btnSelect invokes
 * eventReward and then closes the popup.
 */
using UnityEngine;
using System;

// 게임 머니 보상

public class PanelPopupRewardRegister : UIPopupPanel {

    //보상받기버튼
    public GameObject		btnSelect;

    public UIObjectSlotCharacter slotcharacter;
    public UIGrid gridCharacterReward;

    [SerializeField]
    private UILabel labelMoney; //게임머니보상
    [SerializeField]
    private UILabel labelCash;  //캐쉬보상

    public System.Action eventReward = null;

	void Awake()
	{
		UIEventListener.Get(btnSelect).onClick = OnClickFunction;
	}

    protected override void OnIn(bool isFirstCall)
    {
        if (isFirstCall)
        {
            // The template is hidden so that only its clones appear. Cards are built only on the
            // first open, so reopening does not add duplicates.
            slotcharacter.gameObject.SetActive(false);
            SetData();
        }
    }

    private void SetData()
    {
        AccountGameCharacter[] equipGameCharacters = Singleton<AccountGameCharacterManager>.Instance.GetEquipGameCharacter(CommonDefine.myroom_preset_slot_index.ToType<byte>());

        foreach (AccountGameCharacter tmp in equipGameCharacters)
        {
            UIObjectSlotCharacter slotCharacter = EmptySoltCharacter();
            slotCharacter.SetData(tmp);
        }

        // Runs after every card is added so the grid lays them all out at once.
        gridCharacterReward.Reposition();

        labelMoney.text = Localization.Get("Number", MonoSingleton<XtsDataManager>.Instance.GetRegisterReward(CommonDefine.RewardType.Gold));
        labelCash.text = Localization.Get("Number", MonoSingleton<XtsDataManager>.Instance.GetRegisterReward(CommonDefine.RewardType.Cash));

    }

    private UIObjectSlotCharacter EmptySoltCharacter()
    {
        GameObject obj = NGUITools.AddChild(gridCharacterReward.gameObject, slotcharacter.gameObject);
        UIObjectSlotCharacter objSlot = obj.GetComponent<UIObjectSlotCharacter>();
        // The clone is activated explicitly because it is copied from the template, which was
        // hidden before cloning.
        obj.SetActive(true);
        return objSlot;
    }

	private void OnClickFunction(GameObject go)
	{
		if(go == btnSelect)
		{
            Utility.SafeInvoke(eventReward);
			Out();
		}
	}
}
