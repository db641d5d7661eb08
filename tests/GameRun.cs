using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using UnityEngine;
using Xunit;

// The program as a player runs it: the server stand-in in-process on a free port, the start's scenes from
// Player.Setup, frames, and clicks by object name; each run saves its data in its own folder.
public class GameRun : IDisposable
{
	public readonly string Root;
	public readonly GameServer.Server Server;
	readonly string m_data = Path.Combine(Path.GetTempPath(), "zenvonia-run-" + Guid.NewGuid().ToString("N"));

	public GameRun(bool tutorialDone = true)
	{
		Root = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(Root, "ZenvoNia.sln")))
			Root = Path.GetDirectoryName(Root);
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		Server = new GameServer.Server(port, Path.Combine(Root, "002_Assets"));
		Server.Start();
		Environment.SetEnvironmentVariable("LOCALIZATION_URL", "http://127.0.0.1:" + port + "/Localization_encryption.txt");
		Engine.Reset();
		NewProgram();
		KakaoNativeExtension.Instance.Logout(delegate { }, null);	// a new device: no Kakao sign-in kept from a run before
		Engine.DataFolder = m_data;
		Player.Setup(Root);
		if (tutorialDone)
			Singleton<LocalData>.Instance.SaveBool(LocalData.DataType.InitTuto, true);
	}

	// A run is a new start of the program: the game's plain singletons (Singleton<T>) are made again.
	static void NewProgram()
	{
		foreach (Type type in typeof(LocalData).Assembly.GetTypes())
		{
			if (!type.IsClass || type.IsAbstract || type.ContainsGenericParameters || type.GetConstructor(Type.EmptyTypes) == null)
				continue;
			typeof(Singleton<>).MakeGenericType(type).GetField("m_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		}
	}

	public void Dispose()
	{
		Engine.Reset();
		Server.Dispose();
		Directory.Delete(m_data, true);
	}

	// Frames of 1/30 s, paced to the clock so that the network has its time.
	public void Wait(float seconds)
	{
		Engine.Run(seconds, 1f / 30f);
	}

	// Waits (up to a limit) until the active object of that name is there.
	public GameObject WaitFor(string name, float seconds = 20f)
	{
		for (float t = 0f; t < seconds; t += 0.1f)
		{
			GameObject go = Find(name);
			if (go != null)
				return go;
			Wait(0.1f);
		}
		return null;
	}

	public static GameObject Find(string name)
	{
		return Player.Find(name);
	}

	public void Click(string name)
	{
		GameObject go = WaitFor(name);
		Assert.True(go != null, "no active " + name);
		UICamera.Click(go);
		Wait(0.5f);
	}

	// A finger dragging the scroll view that holds the object (or is it) by the distance given.
	public void Scroll(string name, float distance)
	{
		GameObject go = WaitFor(name);
		Assert.True(go != null, "no active " + name);
		NGUITools.FindInParents<UIScrollView>(go).Scroll(distance);
		Wait(0.5f);
	}

	// The texts of the active labels of that name.
	public static List<string> Labels(string name)
	{
		List<string> texts = new List<string>();
		foreach (GameObject go in Engine.AllObjects)
		{
			UILabel label = go.GetComponent<UILabel>();
			if (label != null && go.name == name && go.activeInHierarchy)
				texts.Add(label.text);
		}
		return texts;
	}

	// The local Kakao user's account as the server holds it before the client logs in (a player who has played
	// before); a test sets its values (Server.Account.User) or plays on it with the server's own commands.
	public GameServer.GameAccount HeldAccount()
	{
		Server.Account.UserCreate(new RCommon.UserCreateRequest { ProfileID = KakaoLocalUser.LocalUserId, Nick = KakaoLocalUser.LocalNickName });
		return Server.Account;
	}

	// Initialize → Title (terms, Kakao sign-in, a new user's registration reward) → the lobby.
	public void ToLobby()
	{
		bool isNew = Server.Account.UID == 0;
		Engine.LoadScene("Initialize");
		Click("btnAllOk");
		Click("btnOk");
		Click("btnKaKaoLogIn");
		if (isNew)
			Click("btnSelect");		// a new user's registration reward
		for (float t = 0f; t < 30f && Application.loadedLevelName != "Mainmenu"; t += 0.5f)
			Wait(0.5f);
		Assert.Equal("Mainmenu", Application.loadedLevelName);
		Wait(2f);
	}
}
