// Stand-in for the online register server that internetRegisterClass calls. It listens on this
// machine as the HTTP proxy that the game is pointed at, takes the register request, and answers
// 200 when its hash is the MD5 of appName + deviceUniqueIdentifier + deviceModel + the key it was
// given, else 403. Run: dotnet run --project stubs/RegisterServer PORT KEY
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;

public static class registerServer
{
	public static void Main(string[] _args)
	{
		var listener = listen(int.Parse(_args[0]));
		Console.WriteLine("register server listening on " + listener.LocalEndpoint);
		serve(listener, _args[1]);
	}

	public static TcpListener listen(int _port)
	{
		var listener = new TcpListener(IPAddress.Loopback, _port);
		listener.Start();
		return listener;
	}

	/// <summary>
	/// Answers one request a connection until the listener is stopped.
	/// </summary>
	public static void serve(TcpListener _listener, string _key)
	{
		while (true)
		{
			TcpClient client;
			try
			{
				client = _listener.AcceptTcpClient();
			}
			catch (SocketException)
			{
				return;
			}
			using (client)
			using (var stream = client.GetStream())
			{
				var reader = new StreamReader(stream, Encoding.ASCII);
				string requestLine = reader.ReadLine() ?? "";
				while (!string.IsNullOrEmpty(reader.ReadLine()))
				{
				}
				bool registered = answer(requestLine, _key);
				string body = registered ? "registered" : "refused";
				string head = "HTTP/1.1 " + (registered ? "200 OK" : "403 Forbidden") + "\r\nContent-Type: text/plain\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
				var bytes = Encoding.ASCII.GetBytes(head + body);
				stream.Write(bytes, 0, bytes.Length);
			}
		}
	}

	/// <summary>
	/// Checks the request's hash and prints the registration it accepts.
	/// </summary>
	private static bool answer(string _requestLine, string _key)
	{
		string[] parts = _requestLine.Split(' ');
		string target = parts.Length > 1 ? parts[1] : "";
		string query = target.Contains('?') ? target.Substring(target.IndexOf('?') + 1) : "";
		var fields = new Dictionary<string, string>();
		foreach (var pair in query.Split('&').Where(pair => pair.Contains('=')))
		{
			fields[pair.Substring(0, pair.IndexOf('='))] = WebUtility.UrlDecode(pair.Substring(pair.IndexOf('=') + 1));
		}
		fields.TryGetValue("appName", out var appName);
		fields.TryGetValue("deviceUniqueIdentifier", out var device);
		fields.TryGetValue("deviceModel", out var model);
		fields.TryGetValue("hash", out var hash);
		string expected = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(appName + device + model + _key))).ToLowerInvariant();
		if (hash != expected)
		{
			Console.WriteLine("register server: refused " + target);
			return false;
		}
		Console.WriteLine("register server: registered " + appName + " on " + device + " (" + model + ")");
		return true;
	}
}
