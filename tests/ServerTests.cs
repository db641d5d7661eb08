using System;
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
			"<VersionDatas><VersionData Name=\"bt_game_config\" Version=\"2\" /><VersionData Name=\"bt_character\" Version=\"1\" /></VersionDatas>");
		File.WriteAllText(Path.Combine(m_Assets, "Tables", "bt_game_config.xml"),
			"<Root><BaseGame_Config Id=\"SingleStaminaMax\" ConfigValue=\"30\" /></Root>");
		File.WriteAllText(Path.Combine(m_Assets, "Tables", "bt_character.xml"),
			"<Root><BaseCharacter Id=\"7\" Name=\"Rin\" GradeMin=\"2\" /><BaseCharacter Id=\"9\" Name=\"Sol\" GradeMin=\"1\" /></Root>");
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
		var client = new ServerTestClient();
		client.Open(new GalnevexProxyConnectionInfo { Url = "http://127.0.0.1:" + m_Server.Port, DataManager = tables, StoreType = "android", ClientVersion = "1.0.0" });

		Assert.True(client.WaitFor(() => client.Connected));
		Assert.Equal("ws://127.0.0.1:" + m_Server.Port, client.Url);
		Assert.Equal(30, tables.BaseGame_Configs_Id["SingleStaminaMax"].ConfigValue);

		PlatformLoginNotify platformLogin = null;
		client.Stub.OnPlatformLogin += notify => platformLogin = notify;
		client.Proxy.PlatformLogin(new PlatformLoginRequest { ProfileID = "p-1", LoginMode = eLoginMode.GuestMode });
		Assert.True(client.WaitFor(() => platformLogin != null));
		Assert.True(platformLogin.IsUserCreate);

		UserCreateNotify userCreate = null;
		client.Stub.OnUserCreate += notify => userCreate = notify;
		client.Proxy.UserCreate(new UserCreateRequest { ProfileID = "p-1", Nick = "Mina", LoginMode = eLoginMode.GuestMode });
		LoginNotify login = null;
		client.Stub.OnLogin += notify => login = notify;
		client.Proxy.Login(new LoginRequest { Nick = "Mina", LoginMode = eLoginMode.GuestMode });
		Assert.True(client.WaitFor(() => login != null));

		Assert.Equal(0, userCreate.ErrorCode);
		Assert.Equal(0, login.ErrorCode);
		Assert.Equal("Mina", login.User.Nick);
		Assert.Equal(30, login.User.CampaignSta);
		Assert.Equal(7, Assert.Single(login.Characters).CharacterKey);
		Assert.Equal(login.Characters[0].CharacterSrl, Assert.Single(login.PresetCharacters).CharacterEquip1);

		RefreshSettingNotify setting = null;
		client.Stub.OnRefreshSetting += notify => setting = notify;
		client.Proxy.RefreshSetting(new RefreshSettingRequest { AllowNotify = 0, AllowMyInfo = 1 });
		Assert.True(client.WaitFor(() => setting != null));
		Assert.Equal(0, setting.RefreshAllowNotify);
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

	private class ServerTestClient : ZenvoNiaClient<RServer_RequestHandler, RServer_NotifyHandler>
	{
		public volatile bool Connected;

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
			ClosedEvent = notify => { };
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
