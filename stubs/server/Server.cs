// Stand-in of the game's API server (novel-api.example) and static content host (static.example), reached as an HTTP proxy on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

namespace StubServer
{
	/// <summary>
	/// Answers the api_*.php posts with JSON built from the posted fields and data.json, and serves the files of static/.
	/// </summary>
	public class Server
	{
		readonly string root;
		TcpListener listener;
		/// <summary>How far the server's clock is set off the real time (the host's hook; a second argument in hours).</summary>
		public static TimeSpan ClockOffset;

		public Server(string root = null)
		{
			this.root = root ?? Path.Combine(AppContext.BaseDirectory, "server");
		}

		/// <summary>Starts listening; port 0 takes a free one. Returns the port.</summary>
		public int Start(int port = 0)
		{
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			new Thread(() =>
			{
				try
				{
					while (true)
					{
						var client = listener.AcceptTcpClient();
						ThreadPool.QueueUserWorkItem(_ => Handle(client));
					}
				}
				catch (SocketException) { }
				catch (ObjectDisposedException) { }
			}) { IsBackground = true }.Start();
			return ((IPEndPoint)listener.LocalEndpoint).Port;
		}

		public void Stop()
		{
			listener.Stop();
		}

		void Handle(TcpClient client)
		{
			using (client)
			using (var stream = client.GetStream())
			{
				var head = ReadHead(stream);
				if (head == null)
					return;
				var lines = head.Split("\r\n");
				var request = lines[0].Split(' ');
				var headers = lines.Skip(1).Where(l => l.Contains(':')).ToDictionary(l => l.Substring(0, l.IndexOf(':')).Trim().ToLowerInvariant(), l => l.Substring(l.IndexOf(':') + 1).Trim());
				string length;
				var body = new byte[headers.TryGetValue("content-length", out length) ? int.Parse(length) : 0];
				for (int read = 0; read < body.Length; )
				{
					int n = stream.Read(body, read, body.Length - read);
					if (n == 0)
						return;
					read += n;
				}
				// Proxy form carries the absolute URI; origin form needs the Host header.
				var uri = request[1].StartsWith("http") ? new Uri(request[1]) : new Uri("http://" + headers["host"] + request[1]);
				int status = 200;
				string type = "application/json";
				byte[] content;
				if (uri.Host == "novel-api.example" && uri.AbsolutePath.StartsWith("/novel/api/api_") && uri.AbsolutePath.EndsWith(".php"))
				{
					content = Encoding.UTF8.GetBytes(Answer(Path.GetFileName(uri.AbsolutePath), ParseForm(Encoding.UTF8.GetString(body))));
				}
				else
				{
					var file = Path.GetFullPath(Path.Combine(root, "static", Uri.UnescapeDataString(uri.AbsolutePath).TrimStart('/')));
					var inside = file.StartsWith(Path.GetFullPath(Path.Combine(root, "static")) + Path.DirectorySeparatorChar);
					if (uri.Host == "static.example" && inside && File.Exists(file))
					{
						type = "application/octet-stream";
						content = File.ReadAllBytes(file);
					}
					else
					{
						status = 404;
						type = "text/plain";
						content = Encoding.UTF8.GetBytes("Not Found");
					}
				}
				var header = "HTTP/1.1 " + status + (status == 200 ? " OK" : " Not Found") + "\r\nContent-Type: " + type + "\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n";
				stream.Write(Encoding.ASCII.GetBytes(header));
				stream.Write(content);
			}
		}

		static string ReadHead(Stream stream)
		{
			var head = new StringBuilder();
			int b;
			while ((b = stream.ReadByte()) != -1)
			{
				head.Append((char)b);
				if (head.Length >= 4 && head.ToString(head.Length - 4, 4) == "\r\n\r\n")
					return head.ToString(0, head.Length - 4);
			}
			return null;
		}

		static Dictionary<string, string> ParseForm(string body)
		{
			return body.Split('&', StringSplitOptions.RemoveEmptyEntries)
				.Select(p => p.Split('=', 2))
				.ToDictionary(p => Decode(p[0]), p => p.Length > 1 ? Decode(p[1]) : string.Empty);
		}

		static string Decode(string s)
		{
			return Uri.UnescapeDataString(s.Replace('+', ' '));
		}

		/// <summary>Every answer carries the result, the server time and the presents listed after since_id.</summary>
		string Answer(string api, Dictionary<string, string> form)
		{
			var data = JsonNode.Parse(File.ReadAllText(Path.Combine(root, "data.json")));
			var answer = new JsonObject { ["result"] = true, ["unixtime"] = DateTimeOffset.UtcNow.Add(ClockOffset).ToUnixTimeSeconds() };
			string value;
			if (!form.TryGetValue("secret", out value) || value == string.Empty)
				return Error(answer, "secret is missing");
			if (api == "api_contact.php" && (!form.TryGetValue("email", out value) || value == string.Empty || !form.TryGetValue("body", out value) || value == string.Empty))
				return Error(answer, "email and body are required");
			// There is no store here to check a receipt against, so every purchase is refused as unverified.
			if (api == "api_purchase.php")
				return Error(answer, "the purchase could not be verified");
			int since = form.TryGetValue("since_id", out value) ? int.Parse(value) : 0;
			answer["present"] = new JsonArray(data["presents"].AsArray().Where(p => (int)p["id"] > since).Select(p => p.DeepClone()).ToArray());
			switch (api)
			{
			case "api_start.php":
				answer["safe_mode"] = false;
				answer["news"] = data["news"].DeepClone();
				answer["progress_limit"] = data["progress_limit"].DeepClone();
				break;
			case "api_purchase_list.php":
				answer["items"] = data["items"].DeepClone();
				break;
			case "api_special.php":
				answer["special"] = data["special"].DeepClone();
				break;
			}
			return answer.ToJsonString();
		}

		static string Error(JsonObject answer, string message)
		{
			answer["result"] = false;
			answer["error"] = message;
			return answer.ToJsonString();
		}

		static void Main(string[] args)
		{
			if (args.Length > 1)
				ClockOffset = TimeSpan.FromHours(double.Parse(args[1]));
			int port = new Server().Start(args.Length > 0 ? int.Parse(args[0]) : 8931);
			Console.WriteLine("Stand-in server on 127.0.0.1:" + port + "; set HTTP_PROXY=http://127.0.0.1:" + port);
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
