/*
 * Result-failed popup for single ranking mode. Picking a character on the failed screen stores its
 * serial, resets the music and group selection to 0, raises eventCharacterInfo and closes at once.
 */
using UnityEngine;

public class PanelPopupSingleRankingResultFailed : PanelPopupResultFailed
{
	public UIObjectFailCharacter scrFailCharacter;

	protected override void OnIn(bool isFirstCall)
	{
		base.OnIn(isFirstCall);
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
