using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays a scene as the host does, in a data folder of its own, and keeps what the game printed.
public abstract class GameTest : IDisposable
{
	protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	// The game's static fields as a fresh start of the player has them, as Unity's domain reload restores.
	static readonly Dictionary<FieldInfo, object> statics = new Dictionary<FieldInfo, object>();

	static GameTest()
	{
		foreach (Type t in typeof(Events).Assembly.GetTypes())
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly) statics[f] = f.GetValue(null);
	}

	protected GameTest()
	{
		foreach (var pair in statics) pair.Key.SetValue(null, pair.Value);
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", DataPath);
		Console.SetOut(output);
	}

	protected void Start(string scene = "GamePlay", params string[] prefs)
	{
		Directory.CreateDirectory(DataPath);
		File.WriteAllLines(Path.Combine(DataPath, "prefs.txt"), prefs);
		Shell.Start(scene);
	}

	// Starts the player again on the same save, as after quitting.
	protected void Relaunch(string scene = "GamePlay")
	{
		PlayerPrefs.Save();
		Shell.Start(scene);
	}

	// Plays command lines; returns what was printed meanwhile.
	protected string Play(params string[] lines)
	{
		int from = output.GetStringBuilder().Length;
		foreach (string line in lines) Assert.True(Shell.Execute(line), "command failed: " + line);
		return output.ToString().Substring(from);
	}

	protected static string Int(string key, int value) { return "i\t" + key + "\t" + value; }
	protected static string Float(string key, float value) { return "f\t" + key + "\t" + value.ToString(System.Globalization.CultureInfo.InvariantCulture); }

	protected string Printed { get { return output.ToString(); } }

	protected static T Find<T>(string name) where T : class { return Shell.Find<T>(name); }
	protected static GameObject Object(string name) { return Shell.Object(name); }

	public void Dispose()
	{
		Console.SetOut(console);
		Engine.Reset();
		try { Directory.Delete(DataPath, true); } catch (IOException) { }
	}
}
