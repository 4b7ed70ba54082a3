// Stand-in for the game engine (UnityEngine): what the engine takes from the device and the
// network. The screen is 1280 x 720; PlayerPrefs live in PlayerPrefs.txt in the working folder;
// WWW makes a real HTTP GET, which honours the http_proxy setting.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Application
	{
		public static int targetFrameRate = -1;
		public static string loadedLevelName => EngineLoop.levelName;

		/// <summary>The scene loads at the end of the frame.</summary>
		public static void LoadLevel(string _name) => EngineLoop.pendingLevel = _name;

		public static void OpenURL(string _url) => Console.WriteLine("open: " + _url);

		public static void Quit()
		{
			Console.WriteLine("quit");
			EngineLoop.quit = true;
		}
	}

	public static class Screen
	{
		public static int width => 1280;
		public static int height => 720;
		public static int sleepTimeout;
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier => File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
		public static string deviceModel => RuntimeInformation.OSDescription;
	}

	public static class Debug
	{
		public static void Log(object _message) => Console.WriteLine(_message);
	}

	/// <summary>
	/// Saved settings: read from PlayerPrefs.txt at start, one key=value a line, and written at each
	/// change.
	/// </summary>
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		private static string file;

		internal static void load()
		{
			file = Path.Combine(Environment.CurrentDirectory, "PlayerPrefs.txt");
			values.Clear();
			if (File.Exists(file))
			{
				foreach (var line in File.ReadAllLines(file).Where(line => line.Contains('=')))
				{
					values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
				}
			}
		}

		public static bool HasKey(string _key) => values.ContainsKey(_key);
		public static int GetInt(string _key) => values.TryGetValue(_key, out var value) && int.TryParse(value, out var number) ? number : 0;
		public static void SetInt(string _key, int _value) => set(_key, _value.ToString(CultureInfo.InvariantCulture));
		public static void SetString(string _key, string _value) => set(_key, _value);

		private static void set(string _key, string _value)
		{
			values[_key] = _value;
			File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	/// <summary>
	/// An HTTP GET that starts at once. error is null on success and says what failed otherwise.
	/// </summary>
	public class WWW
	{
		private readonly Task request;
		public string error { get; private set; }

		public WWW(string _url)
		{
			request = Task.Run(() => get(_url));
		}

		public static string EscapeURL(string _text) => WebUtility.UrlEncode(_text);

		internal void finish() => request.Wait();

		private async Task get(string _url)
		{
			try
			{
				using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
				{
					var response = await client.GetAsync(_url);
					if (!response.IsSuccessStatusCode)
					{
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
			}
			catch (Exception failure)
			{
				error = failure.Message;
			}
		}
	}
}
