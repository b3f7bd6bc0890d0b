using System;

/// <summary>
/// Starts the game at its main menu and plays it by the lines typed on standard input.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		new Host (Console.Out).run (Console.In);
	}
}
