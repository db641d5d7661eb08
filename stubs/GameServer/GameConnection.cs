// Stand-in for the game's WebSocket server side of the connection the library (GalnevexSocketManager,
// GalnevexJsonWebSocket) opens: text messages { "O" : option, "B" : body } made by ZenvoNia.Common.Packet.
// Handshake: PrivateConnectedRequest (client key EK-C) -> PrivateConnectedNotify (seed 0, not encrypted, the
// server key EK-S encrypted with the client key); after it both ends encrypt (and compress) with the server key.
// Requests carry seeds 1, 2, ...; each answer carries the server's own seeds 1, 2, ..., kept until the client
// acknowledges them (PrivateRecvPacketSeed) so that a reconnection (PrivateReConnectionReMainPacket) gets them again.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ZenvoNia.Common;

namespace GameServer
{
	/// <summary>
	/// 세션 : 재접속 때 이어 쓰는 상태 (키, 받은/보낸 Seed, 아직 확인 안 된 패킷)
	/// </summary>
	public class GameSession
	{
		private static readonly Dictionary<string, GameSession> s_Sessions = new Dictionary<string, GameSession>();

		public readonly string SessionID = Guid.NewGuid().ToString("N");
		public readonly string EncryptKey = Encryptor.GetRandomEncryptKey();
		public int RecvSeed;
		public int SendSeed;
		public readonly List<Packet> SentPackets = new List<Packet>();
		public long UID;
		public string Token;

		public static GameSession Find(string sessionID, long uid, string token)
		{
			lock (s_Sessions)
			{
				GameSession session;
				if (sessionID != null && s_Sessions.TryGetValue(sessionID, out session) && session.UID == uid && session.Token == token)
					return session;
				return null;
			}
		}

		public static GameSession Create()
		{
			var session = new GameSession();
			lock (s_Sessions)
			{
				s_Sessions[session.SessionID] = session;
			}
			return session;
		}

		public static void Clear()
		{
			lock (s_Sessions)
			{
				s_Sessions.Clear();
			}
		}

		public void Remove()
		{
			lock (s_Sessions)
			{
				s_Sessions.Remove(SessionID);
			}
		}
	}

	public class GameConnection
	{
		private const bool kCompressMode = true;
		private const int kCompressMinSize = 256;
		private const bool kEncryptMode = true;

		private readonly WebSocket m_Socket;
		private readonly GameAccount m_Account;
		private readonly Dictionary<string, RCommon.eErrorType> m_Failures;
		private GameSession m_Session;
		private readonly SemaphoreSlim m_Sending = new SemaphoreSlim(1);		// 한 번에 한 메시지 (응답과 단방향 메시지가 겹치지 않게)

		public GameConnection(WebSocket socket, GameAccount account, Dictionary<string, RCommon.eErrorType> failures)
		{
			m_Socket = socket;
			m_Account = account;
			m_Failures = failures;
		}

		public async Task Run()
		{
			var buffer = new byte[16 * 1024];
			var message = new MemoryStream();
			while (m_Socket.State == WebSocketState.Open)
			{
				WebSocketReceiveResult result;
				try
				{
					result = await m_Socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
				}
				catch (WebSocketException)
				{
					break;
				}
				if (result.MessageType == WebSocketMessageType.Close)
				{
					await m_Socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None);
					break;
				}
				message.Write(buffer, 0, result.Count);
				if (!result.EndOfMessage)
					continue;

				string text = Encoding.UTF8.GetString(message.GetBuffer(), 0, (int)message.Length);
				message.SetLength(0);
				try
				{
					await _OnMessage(text);
				}
				catch (Exception e)
				{
					// 요청 하나가 잘못되어도 연결은 그대로 (클라이언트는 시간이 지나면 다시 보냄)
					Console.WriteLine("GameServer -- {0}", e);
				}
			}
			m_Socket.Dispose();
		}

		private async Task _OnMessage(string text)
		{
			var pk = new Packet();
			MiniJsonConvert.Deserialize_Packet(ref pk, (Dictionary<string, object>)MiniJSON.Json.Deserialize(text));
			pk.Deserialize(m_Session != null ? m_Session.EncryptKey : null);
			var content = (Dictionary<string, object>)MiniJSON.Json.Deserialize(pk.Body.Content);

			switch (pk.Body.Name)
			{
				case "PrivateConnectedRequest":
					await _Connected(content);
					return;
				case "PrivateRecvPacketSeed":
					// 확인된 패킷은 다시 보낼 일이 없음
					m_Session.SentPackets.RemoveAll(x => x.Seed <= content.ToInt32("S"));
					return;
				case "PrivateReConnectionReMainPacket":
					// 로그인 전의 재접속은 새 세션 : Seed 는 클라이언트가 받은 수에서 이어감
					m_Session.SendSeed = Math.Max(m_Session.SendSeed, content.ToInt32("S"));
					foreach (var sent in m_Session.SentPackets.ToArray())
					{
						if (sent.Seed > content.ToInt32("S"))
							await _Send(sent, m_Session.EncryptKey);
					}
					return;
				case "PrivateClose":
					m_Session.Remove();
					return;
			}

			if (pk.Seed <= m_Session.RecvSeed)
			{
				// 재접속 후 다시 보낸 요청 : 답은 이미 보냄
				await _Send(new Packet("PrivateAlreadyPacket", "{}", 0), m_Session.EncryptKey);
				return;
			}
			m_Session.RecvSeed = pk.Seed;

			string notify = _Failure(pk.Body.Name) ?? m_Account.Answer(pk.Body.Name, content);
			Console.WriteLine("GameServer -- {0} {1} -> {2}", pk.Body.Name, pk.Body.Content, notify.Length > 200 ? notify.Substring(0, 200) + "..." : notify);
			if (pk.Body.Name == "Login" && m_Account.IsLogin)
			{
				// 로그인 된 세션 (재접속 때 BUID, BTK 로 찾음) : 로그인 응답보다 먼저 알림
				m_Session.UID = m_Account.UID;
				m_Session.Token = Guid.NewGuid().ToString("N");
				var login = new Dictionary<string, object> { { "U", m_Session.UID }, { "T", m_Session.Token } };
				await _Send(new Packet("PrivateLoginSuccessed", MiniJSON.Json.Serialize(login), 0), m_Session.EncryptKey);
			}
			await _Send(new Packet(pk.Body.Name, notify, Interlocked.Increment(ref m_Session.SendSeed)), m_Session.EncryptKey);
		}

		// 테스트가 정한 오류 응답 (Server.Failures) 이 있으면 그 오류 하나
		private string _Failure(string command)
		{
			lock (m_Failures)
			{
				RCommon.eErrorType error;
				if (!m_Failures.TryGetValue(command, out error) || !m_Failures.Remove(command))
					return null;
				return MiniJSON.Json.Serialize(new Dictionary<string, object> { { "_E", (int)error }, { "_M", error.ToString() } });
			}
		}

		private async Task _Connected(Dictionary<string, object> request)
		{
			bool reConnection = (bool)request["RCF"];
			m_Session = reConnection ? GameSession.Find(request.ToString("BSI", null), request.ToInt64("BUID"), request.ToString("BTK", null)) : null;
			if (m_Session == null)
			{
				if (reConnection)
				{
					var reject = new Dictionary<string, object> { { "_E", -6 }, { "_M", "Unknown session" } };
					await _Send(new Packet("PrivateRejectNotify", MiniJSON.Json.Serialize(reject), 0), null);
					return;
				}
				m_Session = GameSession.Create();
			}

			var notify = new Dictionary<string, object>();
			notify["CM"] = kCompressMode;
			notify["CMS"] = kCompressMinSize;
			notify["EM"] = kEncryptMode;
			notify["EK-S"] = Encryptor.Encrypt(m_Session.EncryptKey, (string)request["EK-C"]);
			notify["SI"] = m_Session.SessionID;
			notify["RCM"] = reConnection;
			// 키를 주고받기 전이라 암호화 하지 않음
			await _Send(new Packet("PrivateConnectedNotify", MiniJSON.Json.Serialize(notify), 0), null);
		}

		/// <summary>
		/// 서버가 먼저 보내는 단방향 메시지 (로그인 된 세션에만)
		/// </summary>
		public async Task Push(string name, string content)
		{
			if (m_Session != null && m_Session.UID != 0)
				await _Send(new Packet(name, content, Interlocked.Increment(ref m_Session.SendSeed)), m_Session.EncryptKey);
		}

		private async Task _Send(Packet pk, string key)
		{
			await m_Sending.WaitAsync();
			try
			{
				await _SendOne(pk, key);
			}
			finally
			{
				m_Sending.Release();
			}
		}

		private async Task _SendOne(Packet pk, string key)
		{
			pk.Serialize(key, kCompressMode, kEncryptMode);
			if (pk.Seed > 0 && !m_Session.SentPackets.Contains(pk))
				m_Session.SentPackets.Add(pk);
			var root = new Dictionary<string, object>();
			MiniJsonConvert.Serialize_Packet(pk, ref root);
			byte[] data = Encoding.UTF8.GetBytes(MiniJSON.Json.Serialize(root));
			await m_Socket.SendAsync(new ArraySegment<byte>(data), WebSocketMessageType.Text, true, CancellationToken.None);
		}
	}
}
