// Stand-in for the game's servers (the proxy web server, the push server, the download host and the game's WebSocket server),
// which can't be had here: one small program on http://127.0.0.1:<port>/ that answers what the client asks,
// built with the project's own protocol code (ZenvoNia.Common and RCommon) so that both ends speak one format.
//   dotnet run --project stubs/GameServer -- <port> [<002_Assets folder>]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace GameServer
{
	public class Program
	{
		public static void Main(string[] args)
		{
			int port = int.Parse(args[0]);
			string assets = args.Length > 1 ? args[1] : FindAssets();
			using (var server = new Server(port, assets))
			{
				server.Start();
				Console.WriteLine("GameServer on http://127.0.0.1:{0}/ with {1}", port, assets);
				Thread.Sleep(Timeout.Infinite);
			}
		}

		// 002_Assets of the working folder, or of a folder above the program
		private static string FindAssets()
		{
			foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
			{
				for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
				{
					string assets = Path.Combine(dir.FullName, "002_Assets");
					if (Directory.Exists(assets))
						return assets;
				}
			}
			throw new DirectoryNotFoundException("002_Assets");
		}
	}

	/// <summary>
	/// HttpListener on 127.0.0.1:port : proxy pages, push pages, the localization file, the patch files and the WebSocket game server
	/// </summary>
	public class Server : IDisposable
	{
		private readonly HttpListener m_Listener = new HttpListener();
		private readonly ProxyPages m_ProxyPages;
		private readonly string m_Assets;
		private readonly Dictionary<string, Dictionary<string, object>> m_PushUsers = new Dictionary<string, Dictionary<string, object>>();

		public int Port { get; private set; }
		public GameAccount Account { get; private set; }
		public ProxyPages Proxy { get { return m_ProxyPages; } }

		/// <summary>
		/// 테스트가 정한 오류 응답 : 그 명령의 다음 요청에 이 오류로 답함 (한 번)
		/// </summary>
		public readonly Dictionary<string, RCommon.eErrorType> Failures = new Dictionary<string, RCommon.eErrorType>();

		private readonly List<GameConnection> m_Connections = new List<GameConnection>();

		/// <summary>
		/// 운영자 공지 : 접속한 클라이언트마다 단방향 AdminNotideOneWay 로 보냄
		/// </summary>
		public void AdminNotice(string content)
		{
			lock (m_Connections)
			{
				foreach (var connection in m_Connections)
					connection.Push("AdminNotideOneWay", MiniJSON.Json.Serialize(new Dictionary<string, object> { { "A", content } })).Wait();
			}
		}

		public Server(int port, string assets)
		{
			Port = port;
			m_Assets = assets;
			m_ProxyPages = new ProxyPages(Path.Combine(assets, "Tables"), port);
			Account = new GameAccount(m_ProxyPages.LoadDataManager());
			m_Listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
		}

		public void Start()
		{
			m_Listener.Start();
			Task.Run(_Accept);
		}

		/// <summary>
		/// 서버가 잠시 멈춤 : 연결이 모두 끊기고 새 연결을 받지 않음 (세션과 계정은 그대로, Start 로 다시 받음)
		/// </summary>
		public void Stop()
		{
			m_Listener.Stop();
		}

		/// <summary>
		/// 서버가 내려감 : 연결이 끊기고 메모리의 세션도 사라짐 (재접속은 새 서버에서 거절됨)
		/// </summary>
		public void Dispose()
		{
			m_Listener.Close();
			GameSession.Clear();
		}

		private async Task _Accept()
		{
			while (m_Listener.IsListening)
			{
				HttpListenerContext ctx;
				try
				{
					ctx = await m_Listener.GetContextAsync();
				}
				catch (Exception)
				{
					return;
				}
				_ = Task.Run(() => _Serve(ctx));
			}
		}

		/// <summary>
		/// 푸시 서버 (bt_game_server 의 ADDRESS_REGISTER, ADDRESS_ONOFF) : form 의 data 는 TS_APIEncryptor 로 암호화한 json,
		/// 답 { "result" : 0 } 도 같게. 등록한 guid 의 푸시 설정 (pushOnOff, pushOnOff2) 을 들고 있음
		/// </summary>
		private string _Push(string page, string data)
		{
			var request = (Dictionary<string, object>)MiniJSON.Json.Deserialize(BraveRix.TS_APIEncryptor.Decrypt(data));
			string guid = request["guid"].ToString();
			int result = 0;
			lock (m_PushUsers)
			{
				if (page == "/PushRegister.aspx")
					m_PushUsers[guid] = request;
				else if (m_PushUsers.ContainsKey(guid))
				{
					m_PushUsers[guid]["pushOnOff"] = request["pushOnOff"];
					m_PushUsers[guid]["pushOnOff2"] = request["pushOnOff2"];
				}
				else
					result = 1;
			}
			return BraveRix.TS_APIEncryptor.Encrypt(MiniJSON.Json.Serialize(new Dictionary<string, object> { { "result", result } }));
		}

		private async Task _Serve(HttpListenerContext ctx)
		{
			try
			{
				if (ctx.Request.IsWebSocketRequest)
				{
					var ws = await ctx.AcceptWebSocketAsync(null);
					var connection = new GameConnection(ws.WebSocket, Account, Failures);
					lock (m_Connections)
						m_Connections.Add(connection);
					await connection.Run();
					lock (m_Connections)
						m_Connections.Remove(connection);
					return;
				}

				string page = ctx.Request.Url.AbsolutePath;
				Console.WriteLine("GameServer -- {0} {1}", ctx.Request.HttpMethod, page);
				if (page.StartsWith("/Patch/"))
				{
					// 리소스 패치 파일 (bt_game_server 의 ResouceTARGET_ADDRESS + /AOS/<버전>/<파일>)
					string file = Path.Combine(m_Assets, Uri.UnescapeDataString(page.Substring(1)));
					if (!File.Exists(file))
					{
						ctx.Response.StatusCode = 404;
						ctx.Response.Close();
						return;
					}
					byte[] bytes = File.ReadAllBytes(file);
					ctx.Response.ContentLength64 = bytes.Length;
					await ctx.Response.OutputStream.WriteAsync(bytes, 0, bytes.Length);
					ctx.Response.Close();
					return;
				}

				string answer;
				switch (page)
				{
					case "/FindServer.aspx":
					case "/DataPatch.aspx":
						string body = await new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEndAsync();
						answer = m_ProxyPages.Answer(page, body);
						break;
					case "/PushRegister.aspx":
					case "/PushOnOff.aspx":
						string form = await new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEndAsync();
						answer = _Push(page, HttpUtility.ParseQueryString(form)["data"]);
						break;
					case "/notice":
						// the web notice (bt_notice's LinkUrl) that PanelPopupNotice shows in its web view
						answer = File.ReadAllText(Path.Combine(m_Assets, "Notice.html"), Encoding.UTF8);
						break;
					case "/Localization_encryption.txt":
						// the localization the client downloads (LOCALIZATION_URL), encrypted as it decrypts it
						answer = BraveRix.TS_APIEncryptor.Encrypt(File.ReadAllText(Path.Combine(m_Assets, "Localization.txt"), Encoding.UTF8).Replace("127.0.0.1:18080", "127.0.0.1:" + Port));
						break;
					default:
						ctx.Response.StatusCode = 404;
						ctx.Response.Close();
						return;
				}
				byte[] data = Encoding.UTF8.GetBytes(answer);
				ctx.Response.ContentType = "text/plain; charset=utf-8";
				ctx.Response.ContentLength64 = data.Length;
				await ctx.Response.OutputStream.WriteAsync(data, 0, data.Length);
				ctx.Response.Close();
			}
			catch (Exception e)
			{
				Console.WriteLine("GameServer -- {0} : {1}", ctx.Request.Url.AbsolutePath, e);
				try
				{
					ctx.Response.StatusCode = 500;
					ctx.Response.Close();
				}
				catch (Exception)
				{
				}
			}
		}
	}
}
