using System;
using System.IO;
using UnityEngine;
using Xunit;

// Start and account jobs, as the player meets them: log out and withdraw from the options; the connection
// lost and back, the server gone, the server under maintenance.
public class AccountJobTests
{
	static void WaitScene(GameRun run, string scene)
	{
		for (float t = 0f; t < 20f && Application.loadedLevelName != scene; t += 0.5f)
			run.Wait(0.5f);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	// 7. Kakao log out → Title (the saved data cleared: the terms again) → the same account logs back in;
	// withdraw → Kakao unregister → UserSignOut → Initialize, and the server's account is gone.
	[Fact]
	public void LogOutThenWithdraw()
	{
		using (GameRun run = new GameRun())
		{
			run.ToLobby();
			long uid = run.Server.Account.UID;
			run.Click("btnSetting");
			run.Click("btnKaKaoLogOut");
			run.Click("btnOk");
			WaitScene(run, "Title");
			run.Click("btnAllOk");
			run.Click("btnOk");
			run.Click("btnKaKaoLogIn");
			WaitScene(run, "Mainmenu");
			Assert.Equal(uid, run.Server.Account.UID);

			run.Wait(2f);
			run.Click("btnSetting");
			run.Click("btnSecession");
			run.Click("btnOk");
			run.Click("btnOk");
			WaitScene(run, "Initialize");
			Assert.Equal(0, run.Server.Account.UID);
		}
	}

	// 8. The server stops for a moment: the game reconnects by itself and sends the request again (ReSendModeType).
	[Fact]
	public void LostConnectionReconnectsAndResends()
	{
		using (GameRun run = new GameRun())
		{
			run.ToLobby();
			run.Server.Stop();
			run.Wait(1f);
			run.Click("btnMailBox");
			run.Wait(2f);
			Assert.Contains(Localization.Get("Network_UnhappyBegin"), GameRun.Labels("labelText"));
			Assert.Null(GameRun.Find("PanelPopupMailBox(Clone)"));

			run.Server.Start();
			Assert.NotNull(run.WaitFor("PanelPopupMailBox(Clone)", 10f));
			Assert.Contains(Localization.Get("Network_UnhappyEnd"), GameRun.Labels("labelText"));
		}
	}

	// 8. The server goes down and a new one comes up: it refuses the old session, the socket closes with an error,
	// the game shows its box and goes back to Title.
	[Fact]
	public void ClosedSocketShowsBoxAndGoesToTitle()
	{
		using (GameRun run = new GameRun())
		{
			run.ToLobby();
			run.Server.Dispose();
			using (GameServer.Server again = new GameServer.Server(run.Server.Port, Path.Combine(run.Root, "002_Assets")))
			{
				again.Start();
				for (float t = 0f; t < 10f && !GameRun.Labels("labelText").Contains(Localization.Get("NetError_Closed")); t += 0.5f)
					run.Wait(0.5f);
				Assert.Contains(Localization.Get("NetError_Closed"), GameRun.Labels("labelText"));
				Assert.Equal("Mainmenu", Application.loadedLevelName);
				run.Click("btnOk");
				WaitScene(run, "Title");
			}
		}
	}

	// 8. Maintenance: FindServer answers Close with the times; the game shows them and ends.
	[Fact]
	public void MaintenanceShowsTimesAndQuits()
	{
		using (GameRun run = new GameRun())
		{
			DateTime start = DateTime.Now;
			run.Server.Proxy.CheckContent = "Server update";
			run.Server.Proxy.CheckStart = start;
			run.Server.Proxy.CheckEnd = start.AddHours(2);
			Engine.LoadScene("Initialize");
			string text = Localization.Get("MessageBox_Check_Time", "Server update", start.ToString("HH:mm"), start.AddHours(2).ToString("HH:mm"));
			for (float t = 0f; t < 20f && !GameRun.Labels("labelText").Contains(text); t += 0.5f)
				run.Wait(0.5f);
			Assert.Contains(text, GameRun.Labels("labelText"));
			Assert.False(Engine.QuitRequested);
			run.Click("btnOk");
			Assert.True(Engine.QuitRequested);
		}
	}
}
