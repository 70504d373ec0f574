// Stand-in for the game's two servers: its config server (ParamDefs.ConfigUrl, ParamDefs.testConnectUrl) and
// open.baidu.com/special/time/. Reached as an HTTP proxy (HTTP_PROXY=http://127.0.0.1:<port>), so it answers any
// host: the time page with baidu_time(<milliseconds since 1970>), any other path with config.txt.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

static class Program
{
	static void Main()
	{
		string portSetting = Environment.GetEnvironmentVariable("SERVER_PORT");
		int port = string.IsNullOrEmpty(portSetting) ? 8765 : int.Parse(portSetting);
		string config = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "config.txt"));
		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Console.WriteLine("Server stand-in listening on http://127.0.0.1:" + port + "/");
		while (true)
		{
			TcpClient client = listener.AcceptTcpClient();
			Task.Run(() => Answer(client, config));
		}
	}

	static void Answer(TcpClient client, string config)
	{
		using (client)
		using (NetworkStream stream = client.GetStream())
		{
			// The request head ends at an empty line; only its first line (GET <url> HTTP/1.1) matters.
			StringBuilder head = new StringBuilder();
			int b;
			while (!head.ToString().EndsWith("\r\n\r\n") && (b = stream.ReadByte()) != -1)
				head.Append((char)b);
			string requestLine = head.ToString().Split("\r\n")[0];
			string[] parts = requestLine.Split(' ');
			string url = parts.Length > 1 ? parts[1] : "/";
			string body = url.Contains("/special/time/")
				? "baidu_time(" + DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + ")"
				: config;
			Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + requestLine + " -> " + (url.Contains("/special/time/") ? body : "config.txt"));
			byte[] bytes = Encoding.UTF8.GetBytes(body);
			byte[] header = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: "
				+ bytes.Length + "\r\nConnection: close\r\n\r\n");
			stream.Write(header, 0, header.Length);
			stream.Write(bytes, 0, bytes.Length);
		}
	}
}
