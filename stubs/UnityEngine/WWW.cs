// Stands in for the Unity engine: WWW and WWWForm over HttpClient (http:// and https://) and the file system (file://).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> m_fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			m_fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}
	}

	// Loads in the background; a coroutine that yields it goes on when it is done.
	public sealed class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient s_http = new HttpClient();

		readonly CancellationTokenSource m_cancel = new CancellationTokenSource();
		readonly Task m_task;
		byte[] m_bytes;
		string m_error;
		Texture2D m_texture;

		public WWW(string url) : this(url, (WWWForm)null)
		{
		}

		public WWW(string url, WWWForm form)
		{
			this.url = url;
			m_task = Task.Run(() => Load(url, form));
		}

		public string url { get; private set; }
		public bool isDone { get { return m_task.IsCompleted; } }
		public float progress { get { return isDone ? 1f : 0f; } }
		public override bool keepWaiting { get { return !isDone; } }

		public string error { get { return isDone ? m_error : null; } }
		public byte[] bytes { get { return isDone && m_bytes != null ? m_bytes : new byte[0]; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		public Texture2D texture
		{
			get
			{
				if (m_texture == null)
				{
					m_texture = new Texture2D(1, 1);
					m_texture.LoadImage(bytes);
				}
				return m_texture;
			}
		}

		async Task Load(string url, WWWForm form)
		{
			try
			{
				if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
				{
					string path = new Uri("file:///" + url.Substring("file://".Length).TrimStart('/')).LocalPath;		// Unity takes "file:////root/…" too
					if (File.Exists(path))
						m_bytes = await File.ReadAllBytesAsync(path, m_cancel.Token);
					else
						m_error = "Couldn't open file " + path;
					return;
				}
				HttpResponseMessage response = form == null
					? await s_http.GetAsync(url, m_cancel.Token)
					: await s_http.PostAsync(url, new FormUrlEncodedContent(form.m_fields), m_cancel.Token);
				m_bytes = await response.Content.ReadAsByteArrayAsync(m_cancel.Token);
				if (!response.IsSuccessStatusCode)
					m_error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				m_error = e is OperationCanceledException ? "aborted" : e.Message;
			}
		}

		public void Dispose()
		{
			m_cancel.Cancel();
		}
	}
}
