using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The start: boots the game at its first scene, then reads one command a line from standard input
/// (or from the file given as argument) and runs the frame loop between them.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
		Host.Boot();
		string line;
		while (!EngineHost.QuitRequested && (line = input.ReadLine()) != null)
		{
			Host.Execute(line);
		}
		if (!EngineHost.QuitRequested)
		{
			Host.Execute("quit");
		}
		return 0;
	}
}
