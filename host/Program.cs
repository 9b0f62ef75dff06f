// The program's start: plays Unity's part. Loads the saved prefs, opens the menu scene, runs the
// frames and turns the commands read from stdin (one a line) into clicks, keys and waits.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		EngineHost.PrefsFile = Environment.GetEnvironmentVariable("HOST_PREFS") ?? "playerprefs.txt";
		EngineHost.LoadPrefs();
		// HOST_PLATFORM=Android starts it as the phone player (tilt and on-screen buttons ride).
		if (Enum.TryParse(Environment.GetEnvironmentVariable("HOST_PLATFORM"), out RuntimePlatform platform))
			Application.platform = platform;
		Scenes.Register();
		EngineHost.LoadScene("Menu_MR");
		EngineHost.Run(1f);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0)
				continue;
			Console.WriteLine("> " + line);
			if (line == "quit")
				break;
			string output = Commands.Run(line);
			if (output.Length > 0)
				Console.WriteLine(output);
		}
		EngineHost.Quit();
	}
}
