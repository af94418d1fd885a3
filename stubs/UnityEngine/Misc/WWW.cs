// Stand-in for UnityEngine.WWW (Unity is not here): a real HTTP GET on a background task with
// HttpClient (through HTTP_PROXY as set when the WWW is made); a coroutine yielding it waits until it is done.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		// One client per proxy: HttpClient's own default proxy is read once a process.
		static readonly Dictionary<string, HttpClient> clients = new Dictionary<string, HttpClient>();

		public readonly string url;
		readonly CancellationTokenSource cancel = new CancellationTokenSource();
		byte[] m_Bytes = new byte[0];
		string m_Error;
		volatile bool m_Done;

		public WWW(string url)
		{
			this.url = url;
			string proxy = Environment.GetEnvironmentVariable("HTTP_PROXY") ?? Environment.GetEnvironmentVariable("http_proxy") ?? "";
			HttpClient client;
			lock (clients)
				if (!clients.TryGetValue(proxy, out client))
					clients[proxy] = client = new HttpClient(new HttpClientHandler { UseProxy = proxy != "", Proxy = proxy != "" ? new WebProxy(proxy) : null }) { Timeout = TimeSpan.FromSeconds(30) };
			Task.Run(() => Fetch(client));
		}

		async Task Fetch(HttpClient client)
		{
			try
			{
				using (HttpResponseMessage response = await client.GetAsync(url, cancel.Token))
				{
					m_Bytes = await response.Content.ReadAsByteArrayAsync(cancel.Token);
					if (!response.IsSuccessStatusCode) m_Error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e) { m_Error = e is OperationCanceledException && !cancel.IsCancellationRequested ? "Request timeout" : e.Message; }
			finally { m_Done = true; }
		}

		public override bool keepWaiting { get { return !m_Done; } }
		public bool isDone { get { return m_Done; } }
		public string error { get { return m_Done ? m_Error : null; } }
		public byte[] bytes { get { return m_Done ? m_Bytes : new byte[0]; } }

		public string text
		{
			get
			{
				byte[] b = bytes;
				int bom = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(b, bom, b.Length - bom);
			}
		}

		// A new texture each read, made from the downloaded bytes.
		public Texture2D texture
		{
			get
			{
				Texture2D t = new Texture2D(2, 2);
				t.LoadImage(bytes);
				return t;
			}
		}

		// Form-style escaping, as Unity's: a space becomes '+'.
		public static string EscapeURL(string s) { return Uri.EscapeDataString(s).Replace("%20", "+"); }

		public void Dispose() { if (!m_Done) cancel.Cancel(); }
	}
}
