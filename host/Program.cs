using System;
using UnityEngine;

// The start: loads build index 0, or the scene named, then plays commands from standard input.
public static class Program
{
	public static int Main(string[] args)
	{
		Shell.Start(args.Length > 0 ? args[0] : null);
		string line;
		while (!Shell.Quit && (line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length > 0 && !line.TrimStart().StartsWith("#")) Console.WriteLine("> " + line.Trim());
			Shell.Execute(line);
		}
		PlayerPrefs.Save();
		return 0;
	}
}
