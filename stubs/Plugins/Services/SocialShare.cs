// Stand-in for the social share SDK: a share is recorded (link and text) and printed.
using System;
using System.Collections.Generic;

public static class SocialShare
{
	/// <summary>Every share since the program started, as "link text".</summary>
	public static readonly List<string> Shared = new List<string>();

	public static void Share(string link, string text)
	{
		Shared.Add(link + " " + text);
		Console.WriteLine("[Share] " + link + " " + text);
	}
}
