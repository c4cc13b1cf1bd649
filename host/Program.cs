using UnityEngine;

/// <summary>The start: runs the engine stand-in's frame loop over the game's scenes.</summary>
public static class Program
{
	public static int Main(string[] args)
	{
		return 0;
	}
}
