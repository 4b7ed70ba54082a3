using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the host in a fresh working folder, as a user would, and keeps what it prints.
/// </summary>
public class hostSession : IDisposable
{
	/// <summary>From Logo to the Selection screen.</summary>
	protected const string toSelection = "wait 10;click _BtnStart;wait 7;";
	private readonly StringWriter output = new StringWriter();
	private readonly TextWriter console = Console.Out;
	protected readonly string folder = Directory.CreateTempSubdirectory().FullName;

	public hostSession()
	{
		Directory.SetCurrentDirectory(folder);
		Console.SetOut(output);
		engineHost.start();
	}

	public virtual void Dispose()
	{
		Console.SetOut(console);
		Directory.SetCurrentDirectory(Path.GetTempPath());
		Directory.Delete(folder, true);
	}

	protected string printed => output.ToString();

	/// <summary>Host commands, separated by ';'.</summary>
	protected void run(string _commands) => engineHost.run(new StringReader(_commands.Replace(';', '\n')));

	/// <summary>Restarts the host in the same folder, as a second start of the program.</summary>
	protected void restart() => engineHost.start();

	protected string show(string _name)
	{
		run("show " + _name);
		return printed.TrimEnd().Split('\n').Last();
	}

	/// <summary>From Logo to Game with these seat arrows clicked on the Selection screen.</summary>
	protected void toGame(params string[] _arrows)
	{
		run(toSelection + string.Concat(_arrows.Select(arrow => "click " + arrow + ";")) + "click StartBTN;wait 7");
	}

	/// <summary>The human seat pulls the slider, the die settles on _number, and the bean is tapped.</summary>
	protected void roll(int _number, string _bean, int _wait = 3)
	{
		globalGameController.diceNumber = _number;
		run("drag SliderButton -4;wait 2.5;click " + _bean + ";wait " + _wait);
	}

	/// <summary>The numbers of a show line's field, such as position.</summary>
	protected static float[] vector(string _line, string _field)
	{
		int start = _line.IndexOf(_field + "=(") + _field.Length + 2;
		return _line.Substring(start, _line.IndexOf(')', start) - start).Split(", ").Select(number => float.Parse(number, CultureInfo.InvariantCulture)).ToArray();
	}

	protected static T find<T>(string _name) where T : Component => EngineLoop.Objects.First(sceneObject => sceneObject.name == _name).GetComponent<T>();
}
