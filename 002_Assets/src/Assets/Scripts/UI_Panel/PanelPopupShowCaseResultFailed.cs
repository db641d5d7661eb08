/*
 * Result-failed popup for the showcase mode. It fills the star panel when one is assigned. When
 * the player picks a character on the failed screen, it stores that character's serial, resets the
 * selected music and group to 0, raises eventCharacterInfo and closes at once.
 */
using UnityEngine;

public class PanelPopupShowCaseResultFailed : PanelPopupResultFailed
{
	public UIObjectFailCharacter scrFailCharacter;
	public PanelGameTopStar panelStar;

	protected override void OnIn(bool isFirstCall)
	{
		base.OnIn(isFirstCall);
		if (panelStar != null)
		{
			panelStar.SetData();
		}
		scrFailCharacter.eventCharacterInfo = EventCharacterInfo;
	}

	void EventCharacterInfo(AccountGameCharacter accountGamecharacter)
	{
		Singleton<LocalData>.Instance.SaveInt64(LocalData.DataType.ResultCharacterSrl, accountGamecharacter.CharacterSrl);
		Singleton<GlobalData>.Instance.SelectMusic(0);
		Singleton<GlobalData>.Instance.SelectMusicGroup(0);
		Utility.SafeInvoke(eventCharacterInfo);
		OutNow();
	}
}
