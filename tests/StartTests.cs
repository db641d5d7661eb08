using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

// The start as the player runs it (Player.Setup, scene Initialize, frames) against the game server stand-in run here:
// localization, Title's connection and patch, terms, Kakao sign-in, a new account, the lobby; and the boxes of the
// server's app-update and error answers.
public class StartTests : IDisposable
{
	readonly string m_data = Path.Combine(Path.GetTempPath(), "zenvonia-start-" + Guid.NewGuid().ToString("N"));
	readonly GameServer.Server m_server;

	public StartTests()
	{
		string root = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(root, "ZenvoNia.sln")))
			root = Path.GetDirectoryName(root);
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		m_server = new GameServer.Server(port, Path.Combine(root, "002_Assets"));
		m_server.Start();
		Environment.SetEnvironmentVariable("LOCALIZATION_URL", "http://127.0.0.1:" + port + "/Localization_encryption.txt");

		Directory.CreateDirectory(m_data);
		Engine.DataFolder = m_data;
		Player.Setup(root);
		Singleton<LocalData>.Instance.SaveBool(LocalData.DataType.InitTuto, true);		// the first-run tutorial was played
		KakaoNativeExtension.Instance.Logout(() => { }, null);
		Engine.LoadScene("Initialize");
	}

	public void Dispose()
	{
		Engine.Reset();
		Environment.SetEnvironmentVariable("LOCALIZATION_URL", null);
		m_server.Dispose();
		Directory.Delete(m_data, true);
	}

	static GameObject Active(string name)
	{
		GameObject found = null;
		foreach (GameObject go in Engine.AllObjects)
		{
			if (go.name == name && go.activeInHierarchy)
				found = go;
		}
		return found;
	}

	static void Until(Func<bool> done, string what)
	{
		Stopwatch watch = Stopwatch.StartNew();
		while (!done())
		{
			Assert.True(watch.Elapsed.TotalSeconds < 60, what);
			Engine.Frame(1f / 30f);
			Thread.Sleep(1);
		}
	}

	static void Click(string name)
	{
		Until(() => Active(name) != null, name);
		UICamera.Click(Active(name));
	}

	// the texts of a panel's labels of that name
	static List<string> Labels(string panel, string name)
	{
		List<string> texts = new List<string>();
		foreach (UILabel label in Active(panel).GetComponentsInChildren<UILabel>())
		{
			if (label.name == name)
				texts.Add(label.text);
		}
		return texts;
	}

	static string MessageBox()
	{
		Until(() => Active("PanelPopupMsgBoxText(Clone)") != null, "a message box");
		return Labels("PanelPopupMsgBoxText(Clone)", "labelText")[0];
	}

	[Fact]
	public void ANewPlayerReachesTheLobbyWithTheAccountOnTheBars()
	{
		Click("btnAllOk");
		Click("btnOk");
		Assert.True(Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.Agreement));
		Click("btnKaKaoLogIn");
		Click("btnSelect");		// the registration reward
		Until(() => Application.loadedLevelName == "Mainmenu" && Active("PanelBar(Clone)") != null, "the lobby");

		Assert.Equal(m_server.Account.UID, Singleton<AccountManager>.Instance.UID);
		Assert.NotNull(Active("PanelMyRoom(Clone)"));
		Assert.Contains("Lv.1", Labels("PanelBar(Clone)", "labelLevel"));
		Assert.Equal(new[] { "5,000" }, Labels("PanelBar(Clone)", "labelGold"));
		Assert.Equal(new[] { "100" }, Labels("PanelBar(Clone)", "labelCash"));
		Assert.Equal(new[] { "30" }, Labels("PanelBar(Clone)", "labelStamina"));

		// the entry popups: the web notice, then the day's attendance
		Click("btnClose");
		Until(() => Active("PanelPopupDailyRewardFirst(Clone)") != null, "the attendance");
		Click("btnOk");
		Until(() => Active("PanelPopupDailyRewardFirst(Clone)") == null, "the attendance closed");
	}

	[Fact]
	public void AnOldClientIsToldToUpdate()
	{
		m_server.Proxy.MinClientVersion = "2.0.0";
		string box = MessageBox();
		Assert.Equal(Localization.Get("MessageBox_Force_Update"), box);
		Click("btnCenterOk");
		Until(() => Engine.QuitRequested, "the game quits for the store");
	}

	[Fact]
	public void ALoginErrorShowsItsNetErrorBox()
	{
		m_server.Failures["Login"] = RCommon.eErrorType.Login_Failed;
		Click("btnAllOk");
		Click("btnOk");
		Click("btnKaKaoLogIn");
		string box = MessageBox();
		Assert.Equal(Localization.Get("NetError_Login_Failed", (int)RCommon.eErrorType.Login_Failed), box);
		Assert.Equal("Title", Application.loadedLevelName);
	}
}
