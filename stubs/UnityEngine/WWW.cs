// Stand-in for Unity's WWW and WWWForm: http(s) through HttpClient (through HTTP_PROXY when it is set, for any
// host), file:// read from disk. The request starts in the constructor and never blocks: isDone turns true when
// it completes, and a coroutine that yields the WWW resumes then. texture and assetBundle are blank placeholders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable, IPending
	{
		static readonly Dictionary<string, HttpClient> clients = new Dictionary<string, HttpClient>();

		readonly Task<Result> task;
		Result result;

		class Result
		{
			public byte[] bytes = new byte[0];
			public string error;
		}

		public WWW(string url) : this(url, (byte[])null, null) { }
		public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			this.url = url;
			if (url != null && url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
			{
				result = ReadFile(url);
				return;
			}
			task = Fetch(url, postData, headers);
		}

		public string url { get; private set; }
		public bool isDone { get { return Finished() != null; } }
		bool IPending.IsDone { get { return isDone; } }
		public string error { get { Result r = Finished(); return r == null ? null : r.error; } }
		public byte[] bytes { get { Result r = Finished(); return r == null ? new byte[0] : r.bytes; } }
		public string text { get { return Decode(bytes); } }
		public Texture2D texture { get { return new Texture2D { name = url }; } }
		public AssetBundle assetBundle { get { return new AssetBundle { name = url }; } }
		/// <summary>
		/// This does nothing in the stub: the request keeps running and its result stays readable,
		/// unlike Unity, which aborts a download still in progress.
		/// </summary>
		public void Dispose() { }

		public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? "").Replace("%20", "+"); }

		internal static string Decode(byte[] data)
		{
			if (data == null) return "";
			int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
			return Encoding.UTF8.GetString(data, skip, data.Length - skip);
		}

		Result Finished()
		{
			if (result == null && task != null && task.IsCompleted)
				result = task.IsFaulted ? new Result { error = task.Exception.GetBaseException().Message } : task.Result;
			return result;
		}

		static Result ReadFile(string url)
		{
			try
			{
				string path = new Uri(url).LocalPath;
				return new Result { bytes = File.ReadAllBytes(path) };
			}
			catch (Exception e) { return new Result { error = e.Message }; }
		}

		static HttpClient Client()
		{
			string proxy = Environment.GetEnvironmentVariable("HTTP_PROXY") ?? Environment.GetEnvironmentVariable("http_proxy") ?? "";
			lock (clients)
			{
				HttpClient client;
				if (clients.TryGetValue(proxy, out client)) return client;
				HttpClientHandler handler = new HttpClientHandler();
				if (proxy.Length > 0)
				{
					handler.Proxy = new WebProxy(new Uri(proxy), false);
					handler.UseProxy = true;
				}
				else handler.UseProxy = false;
				// A request that runs past 30 seconds ends with the timeout's message as its error
				// in this stub, whereas Unity's WWW sets no timeout of its own.
				client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(30) };
				clients[proxy] = client;
				return client;
			}
		}

		static async Task<Result> Fetch(string url, byte[] postData, Dictionary<string, string> headers)
		{
			Result r = new Result();
			try
			{
				HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
				if (postData != null)
				{
					request.Content = new ByteArrayContent(postData);
					if (headers != null)
						foreach (KeyValuePair<string, string> h in headers)
							if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value))
								request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
				}
				else if (headers != null)
					foreach (KeyValuePair<string, string> h in headers) request.Headers.TryAddWithoutValidation(h.Key, h.Value);
				using (HttpResponseMessage response = await Client().SendAsync(request).ConfigureAwait(false))
				{
					r.bytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					if (!response.IsSuccessStatusCode) r.error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e) { r.error = e.GetBaseException().Message; }
			return r;
		}
	}

	public class WWWForm
	{
		readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
		public Dictionary<string, string> headers
		{
			get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; }
		}
		public byte[] data
		{
			get
			{
				StringBuilder b = new StringBuilder();
				foreach (KeyValuePair<string, string> f in fields)
				{
					if (b.Length > 0) b.Append('&');
					b.Append(WWW.EscapeURL(f.Key)).Append('=').Append(WWW.EscapeURL(f.Value));
				}
				return Encoding.UTF8.GetBytes(b.ToString());
			}
		}
	}
}
