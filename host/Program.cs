/*
 * Parses the command-line options, builds the world, prints the first screen and the command list,
 * then echoes and runs each standard-input command until quit or the end of input.
 */
using System;
using UnityEngine;

/// <summary>
/// The start: builds the game's world and plays the engine's part, reading the player's commands
/// from standard input, one a line, and printing what changed after each.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		bool android = false;
		string prefs = null;
		UIManager.UISTATE first = UIManager.UISTATE.WaitStart;
		for (int i = 0; i < args.Length; i++)
		{
			switch (args[i])
			{
				case "--android":
					android = true;
					break;
				case "--prefs":
					// --prefs and --menu take the next argument; if it is missing or not a valid
					// screen name, the program exits with the usage text.
					if (++i >= args.Length)
					{
						return Usage("--prefs needs a FILE");
					}
					prefs = args[i];
					break;
				case "--menu":
					if (++i >= args.Length || !Enum.TryParse<UIManager.UISTATE>(args[i], true, out first))
					{
						return Usage("--menu needs a screen: " + string.Join(", ", Enum.GetNames(typeof(UIManager.UISTATE))));
					}
					break;
				default:
					return Usage("unknown option " + args[i]);
			}
		}

		Boot.Start(android, prefs, first);
		EngineHost.AsyncLoadSeconds = 2f;
		Console.Write(Commands.Run("show"));
		Console.WriteLine(Commands.Help);
		string line;
		// The loop also stops once the game itself requests quitting, and blank lines are skipped
		// without output.
		while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0)
			{
				continue;
			}
			Console.WriteLine("> " + line.Trim());
			Console.Write(Commands.Run(line));
			// The "quit" command only prints "bye" in Run, so the loop ends here.
			if (line.Trim().ToLowerInvariant() == "quit")
			{
				break;
			}
		}
		return 0;
	}

	static int Usage(string error)
	{
		Console.Error.WriteLine(error);
		Console.Error.WriteLine("usage: dotnet run --project host [-- --android] [--prefs FILE] [--menu NAME]");
		// Exit code 2 marks bad options; a normal run returns 0.
		return 2;
	}
}
