using System;
using UnityEngine;
using Xunit;

// The start as the player runs it (GameRun: the start's scenes, frames, the server stand-in here): localization,
// Title's connection and patch, terms, Kakao sign-in, a new account, the lobby; and the boxes of the server's
// app-update and error answers.
public class StartTests : IDisposable
{
	readonly GameRun m_run = new GameRun();

	public StartTests()
	{
		KakaoNativeExtension.Instance.Logout(() => { }, null);		// no sign-in kept from another test
	}

	public void Dispose()
	{
		m_run.Dispose();
	}

	string MessageBox()
	{
		GameObject box = m_run.WaitFor("PanelPopupMsgBoxText(Clone)");
		Assert.True(box != null, "no message box");
		return box.GetComponent<PanelPopupMsgBox>().labelText.text;
	}

	[Fact]
	public void ANewPlayerReachesTheLobbyWithTheAccountOnTheBars()
	{
		m_run.ToLobby();

		Assert.True(Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.Agreement));
		Assert.Equal(m_run.Server.Account.UID, Singleton<AccountManager>.Instance.UID);
		Assert.NotNull(GameRun.Find("PanelMyRoom(Clone)"));
		Assert.Contains("Lv.1", GameRun.Labels("labelLevel"));
		Assert.Equal(new[] { "5,000" }, GameRun.Labels("labelGold"));
		Assert.Equal(new[] { "100" }, GameRun.Labels("labelCash"));
		Assert.Equal(new[] { "30" }, GameRun.Labels("labelStamina"));

		// the entry popups: the web notice, then the day's attendance
		m_run.Click("btnClose");
		Assert.NotNull(m_run.WaitFor("PanelPopupDailyRewardFirst(Clone)"));
		m_run.Click("btnOk");
		Assert.Null(GameRun.Find("PanelPopupDailyRewardFirst(Clone)"));
	}

	[Fact]
	public void AnOldClientIsToldToUpdate()
	{
		m_run.Server.Proxy.MinClientVersion = "2.0.0";
		Engine.LoadScene("Initialize");
		string box = MessageBox();
		Assert.Equal(Localization.Get("MessageBox_Force_Update"), box);
		m_run.Click("btnCenterOk");
		Assert.True(Engine.QuitRequested);		// for the store's page
	}

	[Fact]
	public void ALoginErrorShowsItsNetErrorBox()
	{
		m_run.Server.Failures["Login"] = RCommon.eErrorType.Login_Failed;
		Engine.LoadScene("Initialize");
		m_run.Click("btnAllOk");
		m_run.Click("btnOk");
		m_run.Click("btnKaKaoLogIn");
		string box = MessageBox();
		Assert.Equal(Localization.Get("NetError_Login_Failed", (int)RCommon.eErrorType.Login_Failed), box);
		Assert.Equal("Title", Application.loadedLevelName);
	}
}
