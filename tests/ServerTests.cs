using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using RCommon;
using Xunit;
using ZenvoNia.Client;

// The game server stand-in (stubs/GameServer) against the library's own client: proxy, patch, handshake, commands.
public class ServerTests : IDisposable
{
	private readonly string m_Assets = Path.Combine(Path.GetTempPath(), "zenvonia-server-" + Guid.NewGuid().ToString("N"));
	private readonly string m_ClientData;
	private readonly GameServer.Server m_Server;

	public ServerTests()
	{
		Directory.CreateDirectory(Path.Combine(m_Assets, "Tables"));
		m_ClientData = Path.Combine(m_Assets, "client");
		Directory.CreateDirectory(m_ClientData);
		File.WriteAllText(Path.Combine(m_Assets, "Tables", "XmlList.xml"),
			"<VersionDatas><VersionData Name=\"bt_game_config\" Version=\"2\" /><VersionData Name=\"bt_character\" Version=\"1\" />" +
			"<VersionData Name=\"bt_reward_common\" Version=\"1\" /><VersionData Name=\"bt_monthlyreward\" Version=\"1\" /></VersionDatas>");
		File.WriteAllText(Path.Combine(m_Assets, "Tables", "bt_game_config.xml"),
			"<Root><BaseGame_Config Id=\"SingleStaminaMax\" ConfigValue=\"30\" /></Root>");
		File.WriteAllText(Path.Combine(m_Assets, "Tables", "bt_character.xml"),
			"<Root><BaseCharacter Id=\"7\" /><BaseCharacter Id=\"3\" /><BaseCharacter Id=\"9\" /><BaseCharacter Id=\"4\" /><BaseCharacter Id=\"5\" /><BaseCharacter Id=\"6\" /></Root>");
		File.WriteAllText(Path.Combine(m_Assets, "Tables", "bt_reward_common.xml"),
			"<Root><BaseReward_Common Id=\"1\" RewardType=\"2\" RewardCount=\"500\" /></Root>");
		// day 1 of attendance: 100 gold (gift type User, sub type Gold) to the mailbox
		File.WriteAllText(Path.Combine(m_Assets, "Tables", "bt_monthlyreward.xml"),
			"<Root><BaseMonthlyreward ID=\"1\" MonthlyType=\"1\" DayCount=\"1\" RewardGiftType=\"1\" RewardGiftValue=\"3\" RewardCount=\"100\" /></Root>");
		File.WriteAllText(Path.Combine(m_Assets, "Localization.txt"), "KEY,Korean\nProxyServer,http://127.0.0.1\n");

		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		m_Server = new GameServer.Server(port, m_Assets);
		m_Server.Start();
	}

	public void Dispose()
	{
		m_Server.Dispose();
		Directory.Delete(m_Assets, true);
	}

	[Fact]
	public void ClientPatchesTablesConnectsAndCreatesItsAccount()
	{
		var tables = new BaseCommon.DataManager(m_ClientData);
		UserCreateNotify userCreate;
		LoginNotify login;
		var client = _Login(tables, out userCreate, out login);

		Assert.Equal("ws://127.0.0.1:" + m_Server.Port, client.Url);
		Assert.Equal(30, tables.BaseGame_Configs_Id["SingleStaminaMax"].ConfigValue);
		Assert.Equal(0, userCreate.ErrorCode);
		Assert.Equal(0, login.ErrorCode);
		Assert.Equal("Mina", login.User.Nick);
		Assert.Equal(30, login.User.CampaignSta);
		Assert.Equal(500, login.User.Gold);
		Assert.Equal(new[] { 3, 4, 5, 6, 7 }, login.Characters.ConvertAll(x => x.CharacterKey));
		Assert.Equal(5, login.PresetCharacters.Count);
		Assert.Equal(login.Characters[4].CharacterSrl, login.PresetCharacters[0].CharacterEquip5);

		RefreshSettingNotify setting = null;
		client.Stub.OnRefreshSetting += notify => setting = notify;
		client.Proxy.RefreshSetting(new RefreshSettingRequest { AllowNotify = 0, AllowMyInfo = 1 });
		Assert.True(client.WaitFor(() => setting != null));
		Assert.Equal(0, setting.RefreshAllowNotify);

		// the attendance reward goes to the mailbox, receiving it adds to the account's gold
		AttendanceCheckNotify attendance = null;
		GiftListNotify giftList = null;
		GiftReciveNotify giftRecive = null;
		client.Stub.OnAttendanceCheck += notify => attendance = notify;
		client.Stub.OnGiftList += notify => giftList = notify;
		client.Stub.OnGiftRecive += notify => giftRecive = notify;
		client.Proxy.AttendanceCheck(new AttendanceCheckRequest());
		client.Proxy.GiftList(new GiftListRequest());
		Assert.True(client.WaitFor(() => giftList != null));
		Assert.True(attendance.Attendance.IsReward);
		client.Proxy.GiftRecive(new GiftReciveRequest { ReciveType = eGiftReciveType.ReciveOne, GiftSrl = Assert.Single(giftList.GiftInfos).GiftSrl });
		Assert.True(client.WaitFor(() => giftRecive != null));
		Assert.Equal(600, giftRecive.RefreshGold);
		Assert.Empty(giftRecive.RefreshGiftInfos);
		client.Close();
	}

	[Fact]
	public void ReconnectionKeepsTheSession()
	{
		UserCreateNotify userCreate;
		LoginNotify login;
		var client = _Login(new BaseCommon.DataManager(m_ClientData), out userCreate, out login);

		// the client drops its socket and reconnects with its session; the request sent meanwhile is answered
		client.ReSend();
		RefreshTutorialNotify tutorial = null;
		client.Stub.OnRefreshTutorial += notify => tutorial = notify;
		client.Proxy.RefreshTutorial(new RefreshTutorialRequest { TutorialStep = 3 });
		Assert.True(client.WaitFor(() => tutorial != null));
		Assert.Equal(3, tutorial.RefreshTutorialStep);
		Assert.False(client.Closed);
		client.Close();
	}

	[Fact]
	public async Task LocalizationIsServedEncrypted()
	{
		using (var http = new HttpClient())
		{
			string text = await http.GetStringAsync("http://127.0.0.1:" + m_Server.Port + "/Localization_encryption.txt");
			Assert.Equal(File.ReadAllText(Path.Combine(m_Assets, "Localization.txt")), BraveRix.TS_APIEncryptor.Decrypt(text));
		}
	}

	[Fact]
	public async Task PushSettingsNeedARegisteredUser()
	{
		Assert.Equal(1, await _Push("PushOnOff.aspx", "{\"guid\":\"7\",\"pushOnOff\":0,\"pushOnOff2\":1}"));
		Assert.Equal(0, await _Push("PushRegister.aspx", "{\"guid\":\"7\",\"pushId\":\"token\",\"pushOnOff\":1,\"pushOnOff2\":1}"));
		Assert.Equal(0, await _Push("PushOnOff.aspx", "{\"guid\":\"7\",\"pushOnOff\":0,\"pushOnOff2\":1}"));
	}

	// the push pages as WWWManager calls them: a form whose data is encrypted json, an encrypted { "result" } back
	private async Task<int> _Push(string page, string json)
	{
		using (var http = new HttpClient())
		{
			var form = new FormUrlEncodedContent(new Dictionary<string, string> { { "data", BraveRix.TS_APIEncryptor.Encrypt(json) }, { "secretKey", "key" } });
			var response = await http.PostAsync("http://127.0.0.1:" + m_Server.Port + "/" + page, form);
			var answer = (Dictionary<string, object>)MiniJSON.Json.Deserialize(BraveRix.TS_APIEncryptor.Decrypt(await response.Content.ReadAsStringAsync()));
			return Convert.ToInt32(answer["result"]);
		}
	}

	// FindServer -> DataPatch -> FindServer -> WebSocket, then PlatformLogin (new user) -> UserCreate -> Login
	private ServerTestClient _Login(BaseCommon.DataManager tables, out UserCreateNotify userCreate, out LoginNotify login)
	{
		var client = new ServerTestClient();
		client.Open(new GalnevexProxyConnectionInfo { Url = "http://127.0.0.1:" + m_Server.Port, DataManager = tables, StoreType = "android", ClientVersion = "1.0.0" });
		Assert.True(client.WaitFor(() => client.Connected));

		PlatformLoginNotify platformLogin = null;
		client.Stub.OnPlatformLogin += notify => platformLogin = notify;
		client.Proxy.PlatformLogin(new PlatformLoginRequest { ProfileID = "p-1", LoginMode = eLoginMode.GuestMode });
		Assert.True(client.WaitFor(() => platformLogin != null));
		Assert.False(platformLogin.IsUserCreate);

		UserCreateNotify created = null;
		LoginNotify loggedIn = null;
		client.Stub.OnUserCreate += notify => created = notify;
		client.Stub.OnLogin += notify => loggedIn = notify;
		client.Proxy.UserCreate(new UserCreateRequest { ProfileID = "p-1", Nick = "Mina", LoginMode = eLoginMode.GuestMode });
		client.Proxy.Login(new LoginRequest { Nick = "Mina", LoginMode = eLoginMode.GuestMode });
		Assert.True(client.WaitFor(() => loggedIn != null));
		userCreate = created;
		login = loggedIn;
		return client;
	}

	private class ServerTestClient : ZenvoNiaClient<RServer_RequestHandler, RServer_NotifyHandler>
	{
		public volatile bool Connected;
		public volatile bool Closed;

		public ServerTestClient()
		{
			FirstConnectedEvent = () => Connected = true;
			LogEvent = log => { };
			ExceptionEvent = ex => { throw ex; };
			ProxyStateUpdateEvent = info => { };
			ProxyServerErrorEvent = notify => { throw new Exception("Proxy error " + notify.ErrorCode); };
			SendProtocolBeginEvent = command => { };
			SendProtocolEndEvent = data => { };
			UnHappyNetworkBeginEvent = time => { };
			UnHappyNetworkEndEvent = data => { };
			ClosedEvent = notify => Closed = true;
		}

		public bool WaitFor(Func<bool> done)
		{
			var watch = Stopwatch.StartNew();
			while (!done() && watch.Elapsed < TimeSpan.FromSeconds(10))
			{
				Update();
				Thread.Sleep(10);
			}
			return done();
		}
	}
}
