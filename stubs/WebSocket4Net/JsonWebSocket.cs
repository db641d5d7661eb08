// Stand-in for WebSocket4Net.JsonWebSocket as this project used it (a build with m_WebSocket, Excute and a
// virtual OnSubscribeEvents, which the served WebSocket4Net 0.15.1 lacks): named JSON commands over the
// WebSocket stand-in. The subclass (GalnevexJsonWebSocket) subscribes to m_WebSocket's messages, unpacks
// its packets, and hands each command to Excute, which runs the handler that On<T> registered for its name.
using System;
using System.Collections.Generic;
using SuperSocket.ClientEngine;
using ZenvoNia.Common;

namespace WebSocket4Net
{
	public abstract class JsonWebSocket
	{
		protected WebSocket m_WebSocket;
		private readonly Dictionary<string, KeyValuePair<Type, Action<object>>> m_Executors = new Dictionary<string, KeyValuePair<Type, Action<object>>>();

		public event EventHandler Opened;
		public event EventHandler Closed;
		public event EventHandler<ErrorEventArgs> Error;
		public event EventHandler<LogEventArgs> Log;

		public WebSocketState State { get { return m_WebSocket.State; } }
		public bool IsSending { get { return m_WebSocket.IsSending; } }

		public JsonWebSocket(string uri)
		{
			m_WebSocket = new WebSocket(uri);
			m_WebSocket.Opened += OnWebSocketOpened;
			m_WebSocket.Closed += OnWebSocketClosed;
			m_WebSocket.Error += OnWebSocketError;
			OnSubscribeEvents();
		}

		protected abstract void OnSubscribeEvents();

		protected abstract object DeserializeObject(string json, Type type);

		public void Open()
		{
			m_WebSocket.Open();
		}

		public void Close()
		{
			m_WebSocket.Close();
		}

		public void On<T>(string name, Action<T> executor)
		{
			lock (m_Executors)
			{
				m_Executors[name] = new KeyValuePair<Type, Action<object>>(typeof(T), param => executor((T)param));
			}
		}

		protected void Excute(string name, string content)
		{
			KeyValuePair<Type, Action<object>> executor;
			lock (m_Executors)
			{
				if (!m_Executors.TryGetValue(name, out executor))
				{
					Log?.Invoke(this, new LogEventArgs(string.Format("Excute -- no handler for {0}", name)));
					return;
				}
			}
			executor.Value(DeserializeObject(content, executor.Key));
		}

		private void OnWebSocketOpened(object sender, EventArgs e)
		{
			Opened?.Invoke(this, e);
		}

		private void OnWebSocketClosed(object sender, EventArgs e)
		{
			Closed?.Invoke(this, e);
		}

		private void OnWebSocketError(object sender, ErrorEventArgs e)
		{
			Error?.Invoke(this, e);
		}
	}
}
