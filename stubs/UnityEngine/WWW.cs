// Engine stand-in: asynchronous HTTP GET/POST (one shared client, proxy from the environment) and file:// reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient();

		// The whole answer, published at once so that isDone, error and bytes always agree.
		sealed class Answer
		{
			public byte[] bytes;
			public string error;
		}

		readonly CancellationTokenSource cancel = new CancellationTokenSource();
		volatile Answer answer;
		long received, total = -1;
		internal static int open;

		public WWW(string url) : this(url, null, null) { }
		public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			this.url = url;
			Interlocked.Increment(ref open);
			Task.Run(() => Fetch(postData, headers));
		}

		public string url { get; }
		public bool isDone { get { return answer != null; } }
		public string error { get { return answer?.error; } }
		public byte[] bytes { get { return answer?.bytes ?? new byte[0]; } }
		public string text { get { return Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF'); } }
		public int size { get { return bytes.Length; } }
		public int bytesDownloaded { get { return isDone ? size : (int)Interlocked.Read(ref received); } }

		public float progress
		{
			get
			{
				long all = Interlocked.Read(ref total);
				return isDone ? 1 : all > 0 ? (float)Interlocked.Read(ref received) / all : 0;
			}
		}

		// A new texture of the image downloaded (a small blank one if it is no image).
		public Texture2D texture
		{
			get
			{
				var tex = new Texture2D(2, 2);
				tex.LoadImage(bytes);
				return tex;
			}
		}

		public AudioClip GetAudioClip(bool threeD, bool stream)
		{
			// The clip is made from the URL's file name alone and gets none of the downloaded
			// bytes, unlike Unity, which decodes them.
			return new AudioClip(Path.GetFileNameWithoutExtension(url.Split('?')[0]));
		}

		public void Dispose() { cancel.Cancel(); }

		async Task Fetch(byte[] postData, Dictionary<string, string> headers)
		{
			var result = new Answer();
			try
			{
				if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
					result.bytes = await File.ReadAllBytesAsync("/" + url.Substring(7).TrimStart('/'), cancel.Token);
				else
					await Download(result, postData, headers);
			}
			catch (Exception e)
			{
				result.error = e.Message;
			}
			result.bytes = result.bytes ?? new byte[0];
			answer = result;
			Interlocked.Decrement(ref open);
		}

		async Task Download(Answer result, byte[] postData, Dictionary<string, string> headers)
		{
			var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
			if (postData != null)
				request.Content = new ByteArrayContent(postData);
			if (headers != null)
				foreach (var h in headers)
					if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value))
						request.Content?.Headers.TryAddWithoutValidation(h.Key, h.Value);
			using (var response = await client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancel.Token))
			{
				Interlocked.Exchange(ref total, response.Content.Headers.ContentLength ?? -1);
				var body = new MemoryStream();
				using (var stream = await response.Content.ReadAsStreamAsync(cancel.Token))
				{
					var buffer = new byte[16384];
					for (int n; (n = await stream.ReadAsync(buffer, 0, buffer.Length, cancel.Token)) > 0;)
					{
						body.Write(buffer, 0, n);
						Interlocked.Add(ref received, n);
					}
				}
				result.bytes = body.ToArray();
				if (!response.IsSuccessStatusCode)
					result.error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
		}
	}

	// Fields sent as an url-encoded form body.
	public sealed class WWWForm
	{
		readonly StringBuilder body = new StringBuilder();

		public void AddField(string fieldName, string value)
		{
			if (body.Length > 0)
				body.Append('&');
			body.Append(WebUtility.UrlEncode(fieldName)).Append('=').Append(WebUtility.UrlEncode(value));
		}

		public byte[] data { get { return Encoding.UTF8.GetBytes(body.ToString()); } }
		public Dictionary<string, string> headers
		{
			get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; }
		}
	}
}
