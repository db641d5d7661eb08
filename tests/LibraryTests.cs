using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using MiniJSON;
using Xunit;
using ZenvoNia.Client;
using ZenvoNia.Client.BaseDatas;
using ZenvoNia.Common;

public class LibraryTests
{
	[Fact]
	public void PacketWithEncryptionAndCompressionReadsBack()
	{
		Global.PacketCompressMinSize = 0;
		var sent = new Packet("StoreBuy", "{\"SID\":101}", 7);
		sent.Serialize("session-key", true, true);
		var root = new Dictionary<string, object>();
		MiniJsonConvert.Serialize_Packet(sent, ref root);
		string wire = Json.Serialize(root);

		var received = new Packet();
		MiniJsonConvert.Deserialize_Packet(ref received, (Dictionary<string, object>)Json.Deserialize(wire));
		received.Deserialize("session-key");

		Assert.DoesNotContain("StoreBuy", wire);
		Assert.Equal(PacketOption.Compress | PacketOption.Encrypt, sent.Option);
		Assert.Equal("StoreBuy", received.Body.Name);
		Assert.Equal("{\"SID\":101}", received.Body.Content);
		Assert.Equal(7, received.Seed);
	}

	[Fact]
	public void SeededPacketsAreHandedOnInOrderAndStaleOnesDropped()
	{
		using (var server = new LocalServer(async ctx =>
		{
			var ws = (await ctx.AcceptWebSocketAsync(null)).WebSocket;
			foreach (int seed in new[] { 2, 3, 1, 2, 4, 5 })
			{
				var pk = new Packet("Msg", "c" + seed, seed);
				pk.Serialize(null, false, false);
				var root = new Dictionary<string, object>();
				MiniJsonConvert.Serialize_Packet(pk, ref root);
				await ws.SendAsync(Encoding.UTF8.GetBytes(Json.Serialize(root)), WebSocketMessageType.Text, true, CancellationToken.None);
			}
			await ws.ReceiveAsync(new byte[16], CancellationToken.None);
		}))
		{
			var handled = new BlockingCollection<string>();
			var socket = new GalnevexJsonWebSocket("ws://127.0.0.1:" + server.Port + "/", new PacketEventManager(null, new TestRequestHandler()));
			socket.Stub = new TestNotifyHandler();
			socket.On<string>("Msg", handled.Add);
			socket.Open();

			var got = new List<string>();
			string content;
			while (got.Count < 5 && handled.TryTake(out content, 5000))
				got.Add(content);
			socket.SocketRelease();

			Assert.Equal(new[] { "c1", "c2", "c3", "c4", "c5" }, got);
		}
	}

	[Fact]
	public void TableWrittenByXtsLoadsBackThroughBaseDataManager()
	{
		string dir = TempDir();
		Xts.XmlToXts("<VersionDatas><VersionData Name=\"bt_song\" Version=\"3\" Size=\"64\" Path=\"\" UpdateDateTicks=\"0\" /></VersionDatas>", Path.Combine(dir, "XmlList.xts"));
		Xts.XmlToXts(SongTableXml, Path.Combine(dir, "bt_song.xts"));

		var manager = new TableDataManager(dir);
		manager.LoadDatas();

		Assert.True(manager.IsLoaded);
		Assert.Equal(3, manager.GetLastVersion().Version);
		Assert.Equal(new[] { "Intro", "Finale" }, manager.Tables["bt_song"]);
		Directory.Delete(dir, true);
	}

	[Theory]
	[InlineData(FindServerResultType.AppUpdate, "AppUpdate 2.0.0")]
	[InlineData(FindServerResultType.Close, "Close Maintenance")]
	[InlineData(FindServerResultType.Server, "Server ws://127.0.0.1:")]
	public void ProxyTakesFindServerResult(FindServerResultType resultType, string expected)
	{
		using (var server = new LocalServer(ctx => ProxyAnswer(ctx, (page, request) => FindServerNotify(resultType, ctx.Request.Url.Port))))
		{
			var client = new ProxyTestClient();
			client.Open(new GalnevexProxyConnectionInfo { Url = server.Url, StoreType = "Google", ClientVersion = "1.0.0" });

			Assert.StartsWith(expected, client.WaitResult());
			client.Close();
		}
	}

	[Fact]
	public void ProxyDataPatchDownloadsTablesThenFindsServer()
	{
		string dir = TempDir();
		var pages = new ConcurrentQueue<string>();
		using (var server = new LocalServer(ctx => ProxyAnswer(ctx, (page, request) =>
		{
			pages.Enqueue(page + " " + Json.Serialize(request.ContainsKey("TL") ? request["TL"] : request["DV"]));
			if (page == "/DataPatch.aspx")
				return new Dictionary<string, object> { { "_E", 0 }, { "DL", new List<object> { new Dictionary<string, object> { { "N", "bt_song" }, { "V", 3 }, { "C", Compressor.Compress(SongTableXml) } } } } };
			if ((int)request["DV"] < 3)
				return new Dictionary<string, object> { { "_E", 0 }, { "T", (int)FindServerResultType.DataPatch }, { "DL", new List<object> { new Dictionary<string, object> { { "N", "bt_song" }, { "V", 3 }, { "S", 64 } } } } };
			return FindServerNotify(FindServerResultType.Server, ctx.Request.Url.Port);
		})))
		{
			var manager = new TableDataManager(dir);
			var client = new ProxyTestClient();
			client.Open(new GalnevexProxyConnectionInfo { Url = server.Url, DataManager = manager, StoreType = "Google", ClientVersion = "1.0.0" });

			Assert.StartsWith("Server ws://127.0.0.1:", client.WaitResult());
			client.Close();
			Assert.Equal(new[] { "/FindServer.aspx 0", "/DataPatch.aspx [\"bt_song\"]", "/FindServer.aspx 3" }, pages);
			Assert.Equal(new[] { "Intro", "Finale" }, new TableDataManager(dir).LoadedTable("bt_song"));
		}
		Directory.Delete(dir, true);
	}

	private const string SongTableXml = "<Songs><Row Key=\"1\" Name=\"Intro\" /><Row Key=\"2\" Name=\"Finale\" /></Songs>";

	private static string TempDir()
	{
		string dir = Path.Combine(Path.GetTempPath(), "zenvonia-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		return dir;
	}

	private static Dictionary<string, object> FindServerNotify(FindServerResultType resultType, int port)
	{
		return new Dictionary<string, object>
		{
			{ "_E", 0 }, { "T", (int)resultType }, { "M", "2.0.0" },
			{ "CS", "2026-12-10T01:00:00" }, { "CE", "2026-12-10T03:00:00" }, { "CC", "Maintenance" },
			{ "I", "127.0.0.1" }, { "P", port },
		};
	}

	// the proxy pages: body and answer pass through Global.DefaultEncryptNCompress, as the client sends them
	private static async Task ProxyAnswer(HttpListenerContext ctx, Func<string, Dictionary<string, object>, Dictionary<string, object>> answer)
	{
		if (!ctx.Request.Url.AbsolutePath.EndsWith(".aspx"))
		{
			ctx.Response.StatusCode = 404;
			ctx.Response.Close();
			return;
		}
		string body = await new StreamReader(ctx.Request.InputStream).ReadToEndAsync();
		var request = (Dictionary<string, object>)Json.Deserialize(Global.DefaultDecryptNDeCompress(body));
		byte[] data = Encoding.UTF8.GetBytes(Global.DefaultEncryptNCompress(Json.Serialize(answer(ctx.Request.Url.AbsolutePath, request))));
		await ctx.Response.OutputStream.WriteAsync(data, 0, data.Length);
		ctx.Response.Close();
	}

	private sealed class LocalServer : IDisposable
	{
		private readonly HttpListener m_Listener = new HttpListener();
		public readonly int Port;
		public string Url { get { return "http://127.0.0.1:" + Port; } }

		public LocalServer(Func<HttpListenerContext, Task> handler)
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			Port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();

			m_Listener.Prefixes.Add(Url + "/");
			m_Listener.Start();
			Task.Run(async () =>
			{
				while (m_Listener.IsListening)
				{
					var ctx = await m_Listener.GetContextAsync();
					_ = Task.Run(() => handler(ctx));
				}
			});
		}

		public void Dispose()
		{
			m_Listener.Close();
		}
	}

	private class TestRequestHandler : BaseRequestHandler
	{
	}

	private class TestNotifyHandler : BaseNotifyHandler
	{
		public override void OnSessionSetting(GalnevexJsonWebSocket webSocket) { }
		public override bool AddEvent<T>(string name, Action<T> addEvent) { return false; }
		public override bool RemoveEvent(string name, object removeEvent) { return false; }

		// the content as it came, for the handlers to compare
		public override object DeserializeObject(string json, Type type) { return json; }
	}

	private class ProxyTestClient : ZenvoNiaClient<TestRequestHandler, TestNotifyHandler>
	{
		private volatile string m_Result;

		public ProxyTestClient()
		{
			LogEvent += log => { };
			ExceptionEvent += ex => m_Result = "Exception " + ex;
			ProxyStateUpdateEvent += info => { };
			ProxyServerErrorEvent += notify => m_Result = "ProxyError " + notify.ErrorCode + " " + notify.ErrorMessage;
			ProxyAppUpdate += minClientVersion => m_Result = "AppUpdate " + minClientVersion;
			ProxyCheckTime += data => m_Result = "Close " + data.Content;
		}

		public string WaitResult()
		{
			var watch = Stopwatch.StartNew();
			while (m_Result == null && Url == null && watch.Elapsed < TimeSpan.FromSeconds(10))
			{
				Update();
				Thread.Sleep(10);
			}
			Update();
			return m_Result ?? "Server " + Url;
		}
	}

	private class TableDataManager : BaseDataManager
	{
		public readonly Dictionary<string, List<string>> Tables = new Dictionary<string, List<string>>();

		public TableDataManager(string path) : base(path) { }

		public List<string> LoadedTable(string name)
		{
			LoadDatas();
			return Tables[name];
		}

		public override void OnLoadData(VersionData versionData, XmlReader reader)
		{
			var rows = new List<string>();
			while (reader.Read())
			{
				if (reader.NodeType == XmlNodeType.Element && reader.Name == "Row")
					rows.Add(reader.GetAttribute("Name"));
			}
			Tables[versionData.Name] = rows;
		}
	}
}
