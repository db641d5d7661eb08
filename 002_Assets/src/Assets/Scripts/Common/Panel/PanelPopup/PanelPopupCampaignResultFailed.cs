/*
 * Campaign failure popup that also refreshes an optional star panel and handles the character-info
 * request coming from the failure character view.
 */
using UnityEngine;

public class PanelPopupCampaignResultFailed : PanelPopupResultFailed
{
	public UIObjectFailCharacter			scrFailCharacter;
	public PanelGameTopStar					panelStar;

	protected override void OnIn(bool isFirstCall)
	{
		base.OnIn(isFirstCall);

		if(this.panelStar != null)
		{
			this.panelStar.SetData();
		}

		// The handler is assigned on every entry and replaces any earlier one.
		this.scrFailCharacter.eventCharacterInfo	= EventCharacterInfo;
	}
	/// <summary>
	/// Saves the chosen character serial and resets the music and music-group selection to 0. On
	/// the first campaign failure at Normal difficulty it shows a one-time suggestion box and
	/// delays eventCharacterInfo until OK is pressed. Otherwise the callback runs at once.
	/// </summary>
	void EventCharacterInfo(AccountGameCharacter accountGamecharacter)
	{
		Singleton<LocalData>.Instance.SaveInt64(LocalData.DataType.ResultCharacterSrl, accountGamecharacter.CharacterSrl);

		Singleton<GlobalData>.Instance.SelectMusic(0);
		Singleton<GlobalData>.Instance.SelectMusicGroup(0);
		if(Singleton<GlobalData>.Instance.GameMode == RCommon.eGameMode.CampaignMode
		   && Singleton<GlobalData>.Instance.SongDifficult == CommonDefine.SongDifficult.Normal
		   && !Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.IsMoreEasyPlayPopupAlarm))
		{
			// The flag is saved before the box opens, so the hint appears only once for this local
			// data.
			Singleton<LocalData>.Instance.SaveBool(LocalData.DataType.IsMoreEasyPlayPopupAlarm, true);

			MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_Head_MoreEasyPlay"),
			                                                    Localization.Get("MeesageBox_Text_MoreEasyplay"),
			                                                    PanelPopupMsgBox.BtnType.Ok,
				()=>
				{
				Utility.SafeInvoke(this.eventCharacterInfo);
				});
		}
		else
		{
			Utility.SafeInvoke(this.eventCharacterInfo);
		}

		// The popup closes immediately in both branches and does not wait for the message box.
		this.OutNow();
	}
}
