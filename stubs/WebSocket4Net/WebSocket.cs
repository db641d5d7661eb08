// Stand-in for WebSocket4Net.WebSocket (the WebSocket client of the WebSocket4Net package), over
// System.Net.WebSockets.ClientWebSocket: Open connects and reads text messages on a background task,
// raising Opened, MessageReceived, Error and Closed from there, as WebSocket4Net does from its own threads.
using System;
using MemoryStream = System.IO.MemoryStream;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using SuperSocket.ClientEngine;

namespace WebSocket4Net
{
	public enum WebSocketState
	{
		None = -1,
		Connecting = 0,
		Open = 1,
		Closing = 2,
		Closed = 3,
	}

	public class MessageReceivedEventArgs : EventArgs
	{
		public string Message { get; private set; }

		public MessageReceivedEventArgs(string message)
		{
			Message = message;
		}
	}

	public class WebSocket
	{
		private readonly Uri m_Uri;
		private readonly object m_SendLock = new object();
		private ClientWebSocket m_Socket;
		private volatile WebSocketState m_State = WebSocketState.None;
		private volatile bool m_IsSending = false;

		public event EventHandler Opened;
		public event EventHandler Closed;
		public event EventHandler<ErrorEventArgs> Error;
		public event EventHandler<MessageReceivedEventArgs> MessageReceived;

		public WebSocketState State { get { return m_State; } }
		public bool IsSending { get { return m_IsSending; } }

		public WebSocket(string uri)
		{
			m_Uri = new Uri(uri);
		}

		public void Open()
		{
			m_State = WebSocketState.Connecting;
			m_Socket = new ClientWebSocket();
			Task.Run(() => _Run(m_Socket));
		}

		public void Send(string message)
		{
			lock (m_SendLock)
			{
				m_IsSending = true;
				try
				{
					byte[] data = Encoding.UTF8.GetBytes(message);
					m_Socket.SendAsync(new ArraySegment<byte>(data), WebSocketMessageType.Text, true, CancellationToken.None).GetAwaiter().GetResult();
				}
				catch (Exception e)
				{
					_OnError(e);
				}
				finally
				{
					m_IsSending = false;
				}
			}
		}

		public void Close()
		{
			var socket = m_Socket;
			if (socket == null || m_State == WebSocketState.Closed)
				return;

			m_State = WebSocketState.Closing;
			// 닫기 요청만 보내고, 서버의 응답은 _Run 이 받아서 Closed 를 알림
			if (socket.State == System.Net.WebSockets.WebSocketState.Open)
				socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None).ContinueWith(t => { if (t.IsFaulted) socket.Abort(); });
			else
				socket.Abort();
		}

		private async Task _Run(ClientWebSocket socket)
		{
			try
			{
				await socket.ConnectAsync(m_Uri, CancellationToken.None);
				m_State = WebSocketState.Open;
				Opened?.Invoke(this, EventArgs.Empty);

				var buffer = new byte[8 * 1024];
				var message = new MemoryStream();
				while (socket.State == System.Net.WebSockets.WebSocketState.Open)
				{
					var result = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
					if (result.MessageType == WebSocketMessageType.Close)
						break;

					message.Write(buffer, 0, result.Count);
					if (!result.EndOfMessage)
						continue;

					string text = Encoding.UTF8.GetString(message.GetBuffer(), 0, (int)message.Length);
					message.SetLength(0);
					MessageReceived?.Invoke(this, new MessageReceivedEventArgs(text));
				}
			}
			catch (Exception e)
			{
				_OnError(e);
			}
			m_State = WebSocketState.Closed;
			socket.Dispose();
			Closed?.Invoke(this, EventArgs.Empty);
		}

		private void _OnError(Exception e)
		{
			// 직접 닫은 뒤의 예외는 오류가 아님
			if (m_State == WebSocketState.Closing || m_State == WebSocketState.Closed)
				return;
			Error?.Invoke(this, new ErrorEventArgs(e));
		}
	}
}
