using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The engine's part that its stand-in leaves out: loads scene 0 (Logo), then turns typed commands,
/// one a line, into frames and input until quit or the end of input.
/// </summary>
public static class engineHost
{
	public static void Main()
	{
		start();
		run(Console.In);
	}

	public static void start()
	{
		EngineLoop.Reset();
		EngineLoop.sceneSetup = sceneBuilder.build;
		EngineLoop.LoadLevel("Logo");
	}

	public static void run(TextReader _input)
	{
		string line;
		while (!EngineLoop.quit && (line = _input.ReadLine()) != null)
		{
			command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
		}
	}

	private static void command(string[] _words)
	{
		if (_words.Length == 0)
		{
			return;
		}
		switch (_words[0])
		{
			case "wait":
				// Unscaled: a frame is 1 / targetFrameRate seconds whatever Time.timeScale is.
				float frameRate = Application.targetFrameRate > 0 ? Application.targetFrameRate : 60;
				int count = (int)Math.Round(number(_words[1]) * frameRate);
				for (int i = 0; i < count && !EngineLoop.quit; i++)
				{
					EngineLoop.Frame();
				}
				break;
			case "click":
				var point = pointerOver(_words[1]);
				if (point != null)
				{
					frame(point.Value, true);
					frame(point.Value, false);
				}
				break;
			case "drag":
				drag(_words[1], number(_words[2]));
				break;
			case "key":
				if (Enum.TryParse(_words[1], out KeyCode key))
				{
					Input.SetKey(key, true);
					EngineLoop.Frame();
					Input.SetKey(key, false);
					EngineLoop.Frame();
				}
				else
				{
					Console.WriteLine("unknown key " + _words[1]);
				}
				break;
			case "background":
			case "foreground":
				EngineLoop.Broadcast("OnApplicationPause", _words[0] == "background");
				break;
			case "show":
				show(_words[1]);
				break;
			case "quit":
				EngineLoop.quit = true;
				break;
			default:
				Console.WriteLine("unknown command " + _words[0]);
				break;
		}
	}

	private static float number(string _text) => float.Parse(_text, CultureInfo.InvariantCulture);

	private static void frame(Vector3 _pointer, bool _pressed)
	{
		if (!EngineLoop.quit)
		{
			Input.SetPointer(_pointer, _pressed);
			EngineLoop.Frame();
		}
	}

	/// <summary>
	/// Screen point of the active object NAME, through Camera.main.
	/// </summary>
	private static Vector3? pointerOver(string _name)
	{
		var target = EngineLoop.Objects.FirstOrDefault(sceneObject => sceneObject.name == _name && sceneObject.activeInHierarchy);
		if (target == null)
		{
			Console.WriteLine("no active object " + _name);
			return null;
		}
		return Camera.main.WorldToScreenPoint(target.transform.position);
	}

	/// <summary>
	/// Presses over NAME, moves the pointer _distance world units up (down when negative), four
	/// pixels a frame, and releases.
	/// </summary>
	private static void drag(string _name, float _distance)
	{
		var start = pointerOver(_name);
		if (start == null)
		{
			return;
		}
		var point = start.Value;
		frame(point, true);
		float pixels = _distance / (2 * Camera.main.orthographicSize) * Screen.height;
		int steps = (int)Math.Ceiling(Math.Abs(pixels) / 4);
		for (int i = 0; i < steps; i++)
		{
			point.y += pixels / steps;
			frame(point, true);
		}
		frame(point, false);
	}

	/// <summary>
	/// One line on the object NAME, the active one where several share the name.
	/// </summary>
	private static void show(string _name)
	{
		var target = EngineLoop.Objects.Where(sceneObject => sceneObject.name == _name).OrderBy(sceneObject => !sceneObject.activeInHierarchy).FirstOrDefault();
		if (target == null)
		{
			Console.WriteLine("no object " + _name);
			return;
		}
		var look = target.renderer;
		var text = target.GetComponent<TextMesh>();
		var sound = target.GetComponent<AudioSource>();
		string material = look?.material == null ? "-" : look.material.name + (look.enabled ? "" : " (hidden)");
		string audio = sound?.clip == null ? "-" : sound.clip.name + (sound.isPlaying ? " playing" : " stopped") + " volume " + sound.volume.ToString("F2", CultureInfo.InvariantCulture);
		Console.WriteLine(_name + " active=" + target.activeInHierarchy + " position=" + target.transform.position + " scale=" + target.transform.localScale +
			" euler=" + target.transform.eulerAngles + " material=" + material + " texture=" + (look?.material?.mainTexture?.name ?? "-") +
			" text=" + (text?.text ?? "-") + " audio=" + audio);
	}
}
